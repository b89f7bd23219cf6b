namespace CPSO.Settings
{
    public interface ISettings
    {
    }

    /// <summary>
    ///     A view of settings, shown in a PropertyGrid.
    /// </summary>
    public interface IViewSettings
    {
        ISettings GetBase();
    }

    public interface IReset
    {
        void Reset();
    }
}
