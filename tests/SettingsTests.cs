/*
 * Drives the settings form against a throwaway conda folder: the grid's Environment property must
 * offer the folder names under envs, choosing one must write through the view into the
 * controller's Python settings, and the reset button must restore the values of a fresh
 * PythonSettings.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CPSO.Forms;
using CPSO.Settings;
using Xunit;

namespace CPSO.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Depth-first search of the grid item tree for the first item whose property has the given
        /// name; it returns null when none matches.
        /// </summary>
        private static GridItem Find(GridItem item, string name) =>
            item.PropertyDescriptor?.Name == name ? item : item.GridItems.Cast<GridItem>().Select(i => Find(i, name)).FirstOrDefault(i => i != null);

        [Fact]
        public void TheGridOffersTheEnvsFoldersAndResetRestoresTheDefaults()
        {
            string conda = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(conda, "Scripts"));
            Directory.CreateDirectory(Path.Combine(conda, "envs", "morph"));
            Directory.CreateDirectory(Path.Combine(conda, "envs", "py39"));
            string bat = Path.Combine(conda, "Scripts", "activate.bat");
            File.WriteAllText(bat, "");

            var controller = new Controller();
            var view = new ViewRBFMorphing(controller.PythonSettings) { CondaActivateBat = bat };
            var form = new FrmSettings(controller, view);
            form.Show();
            var grid = (PropertyGrid)form.Controls.Find("pgData", true)[0];
            // The selected item can be any row, so climb to the root before searching.
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            GridItem environment = Find(root, "Environment");
            var values = environment.PropertyDescriptor.Converter.GetStandardValues((ITypeDescriptorContext)environment);

            // Sorted because directory enumeration order is not fixed.
            Assert.Equal(new[] { "morph", "py39" }, values.Cast<string>().OrderBy(v => v));
            environment.PropertyDescriptor.SetValue(view, "morph");
            // Selecting the environment also records the activate.bat path as CondaPath.
            Assert.Equal((bat, "morph"), (controller.PythonSettings.CondaPath, controller.PythonSettings.CondaEnvironment));

            ((Button)form.Controls.Find("btnReset", true)[0]).PerformClick();
            var defaults = new PythonSettings();
            Assert.Equal((defaults.CondaPath, defaults.CondaEnvironment), (controller.PythonSettings.CondaPath, controller.PythonSettings.CondaEnvironment));
            form.Close();
            // The controller holds a form of its own, which is closed separately.
            controller.Form.Close();
            Directory.Delete(conda, true);
        }
    }
}
