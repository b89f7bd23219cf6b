// Stand-in for the outside library CaeMesh: the mesh model that the RBF-morphing sources read.
// Only the members that this program calls are here.
using System.Collections.Generic;

namespace CaeMesh
{
    public class FeMesh
    {
        /// <summary>
        ///     Node label to its coordinates x, y, z.
        /// </summary>
        public Dictionary<int, double[]> Nodes { get; } = new Dictionary<int, double[]>();

        /// <summary>
        ///     Element label to the labels of its nodes.
        /// </summary>
        public Dictionary<int, int[]> Elements { get; } = new Dictionary<int, int[]>();

        public Dictionary<string, BasePart> Parts { get; } = new Dictionary<string, BasePart>();
        public Dictionary<string, FeElementSet> ElementSets { get; } = new Dictionary<string, FeElementSet>();
        public Dictionary<string, FeNodeSet> NodeSets { get; } = new Dictionary<string, FeNodeSet>();
        public Dictionary<string, FeSurface> Surfaces { get; } = new Dictionary<string, FeSurface>();
    }

    /// <summary>
    ///     A part: the elements of one *ELEMENT block.
    /// </summary>
    public class BasePart
    {
        public BasePart(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public List<int> ElementLabels { get; } = new List<int>();
    }

    public class FeElementSet
    {
        public FeElementSet(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public List<int> Labels { get; } = new List<int>();
    }

    public class FeNodeSet
    {
        public FeNodeSet(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public List<int> Labels { get; } = new List<int>();
    }

    /// <summary>
    ///     A node-based surface.
    /// </summary>
    public class FeSurface
    {
        public FeSurface(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public List<int> NodeLabels { get; } = new List<int>();
    }
}
