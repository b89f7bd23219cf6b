namespace CPSO.Forms
{
    using System;
    using System.Windows.Forms;
    using CPSO.Settings;

    /// <summary>
    ///     Shows a settings view in a PropertyGrid; OK keeps its settings as the program's.
    /// </summary>
    public class FrmSettings : Form
    {
        private readonly Controller _controller;
        private readonly IViewSettings _view;
        private PropertyGrid pgData;
        private Button btnReset;
        private Button btnOk;

        public FrmSettings(Controller controller, IViewSettings view)
        {
            this.InitializeComponent();
            this._controller = controller;
            this._view = view;
            this.pgData.SelectedObject = view;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            (this._view as IReset)?.Reset();
            this.pgData.Refresh();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this._controller.PythonSettings = (PythonSettings)this._view.GetBase();
            this.Close();
        }

        #region 窗体设计器字段和方法
        private void InitializeComponent()
        {
            this.pgData = new System.Windows.Forms.PropertyGrid();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pgData
            // 
            this.pgData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgData.Location = new System.Drawing.Point(12, 12);
            this.pgData.Name = "pgData";
            this.pgData.Size = new System.Drawing.Size(410, 250);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(266, 270);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 32);
            this.btnReset.Text = "重置";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(347, 270);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 32);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmSettings
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(434, 311);
            this.Controls.Add(this.pgData);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSettings";
            this.ShowInTaskbar = false;
            this.Text = "Python环境";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
