using System.Collections.Generic;
using System.Linq;
using CaeMesh;

namespace RBFMorphing
{
    /// <summary>
    ///     An RBF-morphing source: a named group of nodes.
    /// </summary>
    public abstract class AbstractClass
    {
        protected AbstractClass(EnumMorphMethod method)
        {
            Method = method;
        }

        public string Name { get; set; }

        public EnumMorphMethod Method { get; }

        /// <summary>
        ///     The coordinates x, y, z of each node of the source.
        /// </summary>
        public List<double[]> Nodes { get; } = new List<double[]>();

        public int Length => Nodes.Count;

        /// <summary>
        ///     Adds each of these nodes once, with its coordinates from the mesh.
        /// </summary>
        protected void AddNodes(FeMesh mesh, IEnumerable<int> nodeLabels)
        {
            Nodes.AddRange(nodeLabels.Distinct().Select(label => mesh.Nodes[label]));
        }

        /// <summary>
        ///     Adds the nodes of these elements, each node once.
        /// </summary>
        protected void AddElementNodes(FeMesh mesh, IEnumerable<int> elementLabels)
        {
            AddNodes(mesh, elementLabels.SelectMany(label => mesh.Elements[label]));
        }
    }
}
