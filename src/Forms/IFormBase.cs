using System.Drawing;

namespace CPSO.Forms
{
    /// <summary>
    ///     A window that the main window places and shows.
    /// </summary>
    public interface IFormBase
    {
        bool Visible { get; set; }
        Point Location { get; set; }
        void Show();
    }
}
