namespace RBFMorphing
{
    /// <summary>
    ///     Where the nodes of an RBF-morphing source come from.
    /// </summary>
    public enum EnumMorphMethod
    {
        BasePart,
        ElementSet,
        NodeSet,
        Surface,
        ImportedFile
    }
}
