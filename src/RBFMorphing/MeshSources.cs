using CaeMesh;

namespace RBFMorphing
{
    public class BasePart : AbstractClass
    {
        public BasePart(FeMesh mesh, CaeMesh.BasePart part) : base(EnumMorphMethod.BasePart)
        {
            Name = part.Name;
            AddElementNodes(mesh, part.ElementLabels);
        }
    }

    public class ElementSet : AbstractClass
    {
        public ElementSet(FeMesh mesh, FeElementSet elementSet) : base(EnumMorphMethod.ElementSet)
        {
            Name = elementSet.Name;
            AddElementNodes(mesh, elementSet.Labels);
        }
    }

    public class NodeSet : AbstractClass
    {
        public NodeSet(FeMesh mesh, FeNodeSet nodeSet) : base(EnumMorphMethod.NodeSet)
        {
            Name = nodeSet.Name;
            AddNodes(mesh, nodeSet.Labels);
        }
    }

    public class Surface : AbstractClass
    {
        public Surface(FeMesh mesh, FeSurface surface) : base(EnumMorphMethod.Surface)
        {
            Name = surface.Name;
            AddNodes(mesh, surface.NodeLabels);
        }
    }
}
