using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CaeMesh;

namespace RBFMorphing
{
    /// <summary>
    ///     A view whose Name is chosen from the names of one kind in the mesh.
    /// </summary>
    public abstract class ViewMeshName
    {
        private readonly string[] _names;

        protected ViewMeshName(IEnumerable<string> names)
        {
            _names = names.ToArray();
        }

        /// <summary>
        ///     下拉列表, 列出网格中的名称.
        /// </summary>
        protected class NameListConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new StandardValuesCollection((context?.Instance as ViewMeshName)?._names ?? new string[0]);
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }
        }
    }

    public class ViewBasePart : ViewMeshName
    {
        public ViewBasePart(FeMesh mesh) : base(mesh.Parts.Keys)
        {
        }

        [Category("数据")]
        [DisplayName("零件")]
        [Description("选择要添加的零件.")]
        [TypeConverter(typeof(NameListConverter))]
        public string Name { get; set; } = string.Empty;
    }

    public class ViewElementSet : ViewMeshName
    {
        public ViewElementSet(FeMesh mesh) : base(mesh.ElementSets.Keys)
        {
        }

        [Category("数据")]
        [DisplayName("单元集合")]
        [Description("选择要添加的单元集合.")]
        [TypeConverter(typeof(NameListConverter))]
        public string Name { get; set; } = string.Empty;
    }

    public class ViewNodeSet : ViewMeshName
    {
        public ViewNodeSet(FeMesh mesh) : base(mesh.NodeSets.Keys)
        {
        }

        [Category("数据")]
        [DisplayName("节点集合")]
        [Description("选择要添加的节点集合.")]
        [TypeConverter(typeof(NameListConverter))]
        public string Name { get; set; } = string.Empty;
    }

    public class ViewSurface : ViewMeshName
    {
        public ViewSurface(FeMesh mesh) : base(mesh.Surfaces.Keys)
        {
        }

        [Category("数据")]
        [DisplayName("曲面")]
        [Description("选择要添加的曲面.")]
        [TypeConverter(typeof(NameListConverter))]
        public string Name { get; set; } = string.Empty;
    }

    public class ViewImportFile
    {
        [Category("数据")]
        [DisplayName("名称")]
        [Description("导入节点的名称, 为空时取文件名.")]
        public string Name { get; set; } = string.Empty;

        [Category("数据")]
        [DisplayName("节点文件")]
        [Description("指定节点文件, 每行一个节点: x, y, z.")]
        [Editor(typeof(CsvFileNameEditor), typeof(UITypeEditor))]
        public string FileFullPath { get; set; } = string.Empty;

        /// <summary>
        ///     CSV文件选择器.
        /// </summary>
        private class CsvFileNameEditor : FileNameEditor
        {
            protected override void InitializeDialog(OpenFileDialog openFileDialog)
            {
                base.InitializeDialog(openFileDialog);
                openFileDialog.Filter = "CSV文件(*.csv)|*.csv";
            }
        }
    }
}
