namespace CPSO.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CaeMesh;
    using RBFMorphing;

    /// <summary>
    ///     The main window: the RBF-morphing sources and the output pane.
    /// </summary>
    public class FrmMain : Form
    {
        private readonly Controller _controller;
        private readonly BindingList<AbstractClass> _sources = new BindingList<AbstractClass>();
        private readonly ViewRBFMorphing _viewRBFMorphing;
        private MenuStrip menuStrip;
        private ToolStripMenuItem tsmiFile;
        private ToolStripMenuItem tsmiOpenMesh;
        private ToolStripMenuItem tsmiRBFMorphing;
        private ToolStripMenuItem tsmiSettings;
        private ToolStripMenuItem tsmiPython;
        private DataGridView dgvSources;
        private TextBox txtOutput;

        public FrmMain(Controller controller)
        {
            this.InitializeComponent();
            this._controller = controller;
            this._viewRBFMorphing = new ViewRBFMorphing(controller.PythonSettings);
            this.dgvSources.DataSource = this._sources;
            this.AddMorphMenuItem("添加零件", EnumMorphMethod.BasePart);
            this.AddMorphMenuItem("添加单元集合", EnumMorphMethod.ElementSet);
            this.AddMorphMenuItem("添加节点集合", EnumMorphMethod.NodeSet);
            this.AddMorphMenuItem("添加曲面", EnumMorphMethod.Surface);
            this.AddMorphMenuItem("导入节点文件", EnumMorphMethod.ImportedFile);
        }

        public void WriteDataToOutput(string data)
        {
            this.txtOutput.AppendText(data + Environment.NewLine);
        }

        /// <summary>
        ///     A file that can't be read leaves the model's mesh as it was.
        /// </summary>
        public void OpenMesh(string fileName)
        {
            try
            {
                this._controller.OpenMesh(fileName);
                FeMesh mesh = this._controller.Model.Mesh;
                this.WriteDataToOutput(string.Format("打开网格:{0}, 节点数：{1}, 单元数：{2}", fileName, mesh.Nodes.Count, mesh.Elements.Count));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void AddMorphMenuItem(string title, EnumMorphMethod method)
        {
            var item = new ToolStripMenuItem(title);
            item.Click += (s, e) => this.AddMorphSource(title, method);
            this.tsmiRBFMorphing.DropDownItems.Add(item);
        }

        /// <summary>
        ///     Opens the add dialog beside the main window; it adds to the list that the grid shows.
        /// </summary>
        private void AddMorphSource(string title, EnumMorphMethod method)
        {
            var frm = new FrmRBFMorphAdd(this._controller, this._sources);
            if (frm.PrepareForm(title, method))
            {
                IFormBase form = frm;
                form.Location = new Point(this.Right, this.Top);
                form.Show();
            }
        }

        private void tsmiOpenMesh_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "网格文件(*.inp)|*.inp" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.OpenMesh(dialog.FileName);
            }
        }

        private void tsmiPython_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmSettings(this._controller, this._viewRBFMorphing))
                frm.ShowDialog(this);
        }

        #region 窗体设计器字段和方法
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenMesh = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRBFMorphing = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPython = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvSources = new System.Windows.Forms.DataGridView();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiFile, this.tsmiRBFMorphing, this.tsmiSettings });
            this.menuStrip.Name = "menuStrip";
            this.tsmiFile.DropDownItems.Add(this.tsmiOpenMesh);
            this.tsmiFile.Text = "文件";
            this.tsmiOpenMesh.Text = "打开网格…";
            this.tsmiOpenMesh.Click += new System.EventHandler(this.tsmiOpenMesh_Click);
            this.tsmiRBFMorphing.Text = "RBF变形";
            this.tsmiSettings.DropDownItems.Add(this.tsmiPython);
            this.tsmiSettings.Text = "设置";
            this.tsmiPython.Text = "Python环境…";
            this.tsmiPython.Click += new System.EventHandler(this.tsmiPython_Click);
            // 
            // dgvSources
            // 
            this.dgvSources.AllowUserToAddRows = false;
            this.dgvSources.AutoGenerateColumns = false;
            this.dgvSources.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSources.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "名称" });
            this.dgvSources.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Method", HeaderText = "来源" });
            this.dgvSources.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn { DataPropertyName = "Length", HeaderText = "节点数" });
            this.dgvSources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSources.Name = "dgvSources";
            this.dgvSources.ReadOnly = true;
            // 
            // txtOutput
            // 
            this.txtOutput.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOutput.Size = new System.Drawing.Size(600, 120);
            // 
            // FrmMain
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.dgvSources);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FrmMain";
            this.Text = "CPSO";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
