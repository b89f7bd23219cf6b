/*
 * Shows Python and Conda settings in a property grid. The Conda path and environment properties
 * read and write a wrapped PythonSettings object, while the script path is stored on the view
 * itself. File-name editors open dialogs preset for batch files or Python scripts. A string
 * converter fills the environment dropdown by scanning an envs folder found from the chosen
 * activate.bat. GetBase and Reset act only on the wrapped settings, so the script path is neither
 * returned nor cleared through them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CaeGlobals;
using CPSO.Settings;
using DynamicTypeDescriptor;

namespace CPSO.Forms
{
    [Serializable]
    public class ViewRBFMorphing : IViewSettings, IReset
    {
        /// <summary>
        /// Backing object for CondaActivateBat and Environment; those properties keep no value of
        /// their own.
        /// </summary>
        private PythonSettings _pythonSettings;

        /// <summary>
        ///     Conda可执行文件路径
        /// </summary>
        [Category("Python环境")]
        [OrderedDisplayName(0, 10, "Conda目录")]
        [Description("指定Anaconda或者Minicoda本地安装中activate.bat所在目录.")]
        [Editor(typeof(BatFileNameEditor), typeof(UITypeEditor))]
        public string CondaActivateBat
        {
            get => _pythonSettings.CondaPath;
            set => _pythonSettings.CondaPath = value;
        }

        /// <summary>
        ///     激活的Conda环境
        /// </summary>
        [Category("Python环境")]
        [OrderedDisplayName(1, 10, "虚拟环境")]
        [Description("选择要激活的虚拟环境.")]
        [TypeConverter(typeof(DynamicListConverter))]
        public string Environment
        {
            get => _pythonSettings.CondaEnvironment;
            set => _pythonSettings.CondaEnvironment = value;
        }

        /// <summary>
        ///     Python脚本路径
        /// </summary>
        [Category("Python环境")]
        [OrderedDisplayName(2, 10, "脚本文件")]
        [Description("指定Python脚本文件.")]
        [Editor(typeof(PythonFileNameEditor), typeof(UITypeEditor))]
        public string Script { get; set; }

        private readonly DynamicCustomTypeDescriptor _dctd;

        public ViewRBFMorphing(PythonSettings settings)
        {
            _pythonSettings = settings;
            _dctd = ProviderInstaller.Install(this);
        }

        public ISettings GetBase()
        {
            return _pythonSettings;
        }

        /// <summary>
        /// Script is not touched here, so a chosen script path survives a reset.
        /// </summary>
        public void Reset()
        {
            _pythonSettings.Reset();
        }

        /// <summary>
        ///     可执行文件名选择器.
        /// </summary>
        private class BatFileNameEditor : FileNameEditor
        {
            protected override void InitializeDialog(OpenFileDialog openFileDialog)
            {
                base.InitializeDialog(openFileDialog);
                // Preselects the expected file name, so the user only has to browse to the right
                // folder.
                openFileDialog.FileName = "activate.bat";
                openFileDialog.Filter = "批处理文件(*.bat)|*.bat";
            }
        }

        private class PythonFileNameEditor : FileNameEditor
        {
            protected override void InitializeDialog(OpenFileDialog openFileDialog)
            {
                base.InitializeDialog(openFileDialog);
                // Browsing starts in a Scripts folder beside the application's startup directory.
                openFileDialog.InitialDirectory = Path.Combine(Application.StartupPath, "Scripts");
                openFileDialog.Filter = "Python脚本(*.py)|*.py";
            }
        }

        /// <summary>
        ///     下拉列表, 列出Conda环境.
        /// </summary>
        protected class DynamicListConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                // Returning true makes the grid show a dropdown for this property.
                return true;
            }

            public override StandardValuesCollection
                GetStandardValues(
                    ITypeDescriptorContext context)
            {
                var envs = new List<string>();
                var view = context.Instance as ViewRBFMorphing;
                if (view != null)
                    if (File.Exists(view.CondaActivateBat))
                    {
                        string parent = Path.GetDirectoryName(view.CondaActivateBat);
                        if (parent != null)
                        {
                            var parentInfo = Directory.GetParent(parent);
                            if (parentInfo != null)
                            {
                                string envsDirectory = Path.Combine(parentInfo.FullName, "envs");
                                if (Directory.Exists(envsDirectory))
                                    envs.AddRange(Directory.GetDirectories(envsDirectory).Select(dir => new DirectoryInfo(dir))
                                        .Where(info => info.Exists).Select(info => info.Name));
                            }
                        }
                    }

                return new StandardValuesCollection(envs);
            }

            /// <summary>
            /// With false, the list only suggests values: the user can still type an environment
            /// name that is not in it.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return false;
            }
        }
    }
}
