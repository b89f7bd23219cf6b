using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CPSO;
using CPSO.Forms;
using RBFMorphing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CPSO.Tests
{
    /// <summary>
    ///     Adds sources as a user does: the main window's menu opens the dialog, OK adds.
    /// </summary>
    public class MainWindowTests
    {
        internal static string DataPath(string name) => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        private static FrmRBFMorphAdd OpenDialog(Controller controller, string menuText)
        {
            controller.Form.Show();
            controller.Form.OpenMesh(DataPath("mesh.inp"));
            var menu = controller.Form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "RBF变形");
            menu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == menuText).PerformClick();
            return Application.OpenForms.OfType<FrmRBFMorphAdd>().Last();
        }

        private static void Set(Form dialog, string property, string value)
        {
            object view = ((PropertyGrid)dialog.Controls.Find("pgData", true)[0]).SelectedObject;
            TypeDescriptor.GetProperties(view)[property].SetValue(view, value);
        }

        private static void Click(Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        private static BindingList<AbstractClass> Sources(Controller controller) =>
            (BindingList<AbstractClass>)((DataGridView)controller.Form.Controls.Find("dgvSources", true)[0]).DataSource;

        private static string Output(Controller controller) => controller.Form.Controls.Find("txtOutput", true)[0].Text;

        [Theory]
        [InlineData("添加零件", "Left", EnumMorphMethod.BasePart, 8, "RBF模型中添加零部件:Left, 节点数：8")]
        [InlineData("添加单元集合", "Both", EnumMorphMethod.ElementSet, 12, "RBF模型中添加单元集合:Both, 节点数：12")]
        [InlineData("添加节点集合", "Bottom", EnumMorphMethod.NodeSet, 6, "RBF模型中添加节点集合:Bottom, 节点数：6")]
        [InlineData("添加曲面", "Top", EnumMorphMethod.Surface, 7, "RBF模型中添加节点集合:Top, 节点数：7")]
        public void OkAddsTheMeshEntityAndWritesItsLine(string menuText, string name, EnumMorphMethod method, int nodes, string line)
        {
            var controller = new Controller();
            FrmRBFMorphAdd dialog = OpenDialog(controller, menuText);
            Set(dialog, "Name", name);
            Click(dialog, "btnOk");

            AbstractClass source = Sources(controller).Single();
            Assert.Equal((name, method, nodes), (source.Name, source.Method, source.Length));
            Assert.Contains(line, Output(controller));
            Assert.True(dialog.IsDisposed);
            controller.Form.Close();
        }

        [Fact]
        public void OkImportsTheCsvNodesWithoutALine()
        {
            var controller = new Controller();
            FrmRBFMorphAdd dialog = OpenDialog(controller, "导入节点文件");
            Set(dialog, "FileFullPath", DataPath("nodes.csv"));
            Set(dialog, "Name", "nodes");
            string before = Output(controller);
            Click(dialog, "btnOk");

            AbstractClass source = Sources(controller).Single();
            Assert.Equal(("nodes", EnumMorphMethod.ImportedFile, 3), (source.Name, source.Method, source.Length));
            Assert.Equal(before, Output(controller));
            controller.Form.Close();
        }

        [Theory]
        [InlineData("添加零件", "Name", "NoSuchPart")]
        [InlineData("导入节点文件", "FileFullPath", "nodes.csv")]
        public void OkAddsNothingForAMissingNameOrAnEmptyImportName(string menuText, string property, string value)
        {
            var controller = new Controller();
            FrmRBFMorphAdd dialog = OpenDialog(controller, menuText);
            Set(dialog, property, property == "FileFullPath" ? DataPath(value) : value);
            Click(dialog, "btnOk");

            Assert.Empty(Sources(controller));
            Assert.True(dialog.IsDisposed);
            controller.Form.Close();
        }

        [Fact]
        public void OkWithoutAMeshAddsNothing()
        {
            var controller = new Controller();
            FrmRBFMorphAdd dialog = OpenDialog(controller, "添加零件");
            Set(dialog, "Name", "Left");
            controller.Model.Mesh = null;
            Click(dialog, "btnOk");

            Assert.Empty(Sources(controller));
            Assert.True(dialog.IsDisposed);
            controller.Form.Close();
        }

        [Fact]
        public void CancelClosesTheDialogWithoutAdding()
        {
            var controller = new Controller();
            FrmRBFMorphAdd dialog = OpenDialog(controller, "添加零件");
            Set(dialog, "Name", "Left");
            Click(dialog, "btnCancel");

            Assert.True(dialog.IsDisposed);
            Assert.Empty(Sources(controller));
            controller.Form.Close();
        }
    }
}
