/*
 * A dialog for picking one mesh entity (a part, element set, node set or surface) or a CSV file
 * through a property grid. On OK, the choice is wrapped in an RBF morphing object and appended to
 * a binding list that the caller supplies. PrepareForm must run before the form is shown, because
 * it chooses which view object the grid edits. btnOk_Click then branches on that view's runtime
 * type and checks the chosen name against the controller's current mesh. It rejects a name already
 * added under the same method, and for mesh entities it reports the node count to the main form's
 * output.
 */
namespace CPSO.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using CaeMesh;
    using RBFMorphing;

    public class FrmRBFMorphAdd : Form, IFormBase
    {
        /// <summary>
        /// Gives access to the current model mesh and to the main form, which supplies the icon and
        /// the output log.
        /// </summary>
        private readonly Controller _controller;
        /// <summary>
        /// Belongs to the caller, and this dialog only appends to it. If it is null, OK adds
        /// nothing but still closes the form.
        /// </summary>
        private readonly BindingList<AbstractClass> _bindingList;
        private GroupBox gbProperties;
        private Button btnOk;
        private Button btnCancel;
        private PropertyGrid pgData;

        public FrmRBFMorphAdd(Controller controller, BindingList<AbstractClass> list)
        {
            this.InitializeComponent();
            this._controller = controller;
            this._bindingList = list;
            // With manual start position, the caller places the form by setting IFormBase.Location
            // before showing it.
            this.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Returns false for any method without a matching view, and then leaves the grid's
        /// selection unchanged, so the caller can skip showing the form. ImportedFile gets a view
        /// without the mesh, because its nodes come from a file rather than from the model.
        /// </summary>
        public bool PrepareForm(string title, EnumMorphMethod method)
        {
            this.Text = title;
            switch (method)
            {
                case EnumMorphMethod.BasePart:
                    this.pgData.SelectedObject = new RBFMorphing.ViewBasePart(this._controller.Model.Mesh);
                    return true;
                case EnumMorphMethod.ElementSet:
                    this.pgData.SelectedObject = new RBFMorphing.ViewElementSet(this._controller.Model.Mesh);
                    return true;
                case EnumMorphMethod.NodeSet:
                    this.pgData.SelectedObject = new RBFMorphing.ViewNodeSet(this._controller.Model.Mesh);
                    return true;
                case EnumMorphMethod.Surface:
                    this.pgData.SelectedObject = new RBFMorphing.ViewSurface(this._controller.Model.Mesh);
                    return true;
                case EnumMorphMethod.ImportedFile:
                    this.pgData.SelectedObject = new RBFMorphing.ViewImportFile();
                    return true;
                default:
                    return false;
            }
        }

        private void FrmRBFMorphAdd_Load(object sender, EventArgs e)
        {
            // Replaces the designer's placeholder caption, and takes the main form's icon when the
            // dialog loads.
            this.gbProperties.Text = "数据";
            this.Icon = _controller.Form.Icon;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The grid's selected object, set by PrepareForm, decides which branch runs, and at
            // most one runs.
            if (pgData.SelectedObject is RBFMorphing.ViewBasePart viewPart)
            {
                FeMesh fm = _controller.Model.Mesh;
                // The entity is looked up by the name typed in the grid. If the list or mesh is
                // null, or the name is not found, nothing is added and the dialog simply closes.
                if (_bindingList != null && fm != null && fm.Parts.TryGetValue(viewPart.Name, out CaeMesh.BasePart part))
                {
                    if (part != null)
                    {
                        // Duplicates are checked only within the same method, so a part and a node
                        // set both named "A" can both be in the list.
                        if (_bindingList.Where(x => x.Method == EnumMorphMethod.BasePart).Select(x => x.Name).Contains(viewPart.Name))
                        {
                            MessageBox.Show("零件已添加");
                        }
                        else
                        {
                            var p = new RBFMorphing.BasePart(fm, part);
                            _bindingList.Add(p);
                            // Length of the wrapper is what gets logged as the node count.
                            string inf = string.Format("RBF模型中添加零部件:{0}, 节点数：{1}", p.Name, p.Length);
                            _controller.Form.WriteDataToOutput(inf);
                        }
                    }
                }
            }
            else if (pgData.SelectedObject is RBFMorphing.ViewElementSet viewES)
            {
                FeMesh fm = _controller.Model.Mesh;
                if (_bindingList != null && fm != null && fm.ElementSets.TryGetValue(viewES.Name, out FeElementSet es))
                {
                    if (es != null)
                    {
                        if (_bindingList.Where(x => x.Method == EnumMorphMethod.ElementSet).Select(x => x.Name).Contains(viewES.Name))
                        {
                            MessageBox.Show("单元集合已添加");
                        }
                        else
                        {
                            var elementSet = new RBFMorphing.ElementSet(fm, es);
                            _bindingList.Add(elementSet);
                            string inf = string.Format("RBF模型中添加单元集合:{0}, 节点数：{1}", elementSet.Name, elementSet.Length);
                            _controller.Form.WriteDataToOutput(inf);
                        }
                    }
                }
            }
            else if (pgData.SelectedObject is RBFMorphing.ViewNodeSet viewNS)
            {
                FeMesh fm = _controller.Model.Mesh;
                if (_bindingList != null && fm != null && fm.NodeSets.TryGetValue(viewNS.Name, out FeNodeSet ns))
                {
                    if (ns != null)
                    {
                        if (_bindingList.Where(x => x.Method == EnumMorphMethod.NodeSet).Select(x => x.Name).Contains(viewNS.Name))
                        {
                            MessageBox.Show("节点集合已添加");
                        }
                        else
                        {
                            var nodeSet = new RBFMorphing.NodeSet(fm, ns);
                            _bindingList.Add(nodeSet);
                            string inf = string.Format("RBF模型中添加节点集合:{0}, 节点数：{1}", nodeSet.Name, nodeSet.Length);
                            _controller.Form.WriteDataToOutput(inf);
                        }
                    }
                }
            }
            else if (pgData.SelectedObject is RBFMorphing.ViewSurface viewSurface)
            {
                FeMesh fm = _controller.Model.Mesh;
                if (_bindingList != null && fm != null && fm.Surfaces.TryGetValue(viewSurface.Name, out FeSurface surface))
                {
                    if (surface != null)
                    {
                        if (_bindingList.Where(x => x.Method == EnumMorphMethod.Surface).Select(x => x.Name).Contains(viewSurface.Name))
                        {
                            MessageBox.Show("曲面集合已添加");
                        }
                        else
                        {
                            RBFMorphing.Surface sf = new RBFMorphing.Surface(fm, surface);
                            _bindingList.Add(sf);
                            string inf = string.Format("RBF模型中添加节点集合:{0}, 节点数：{1}", sf.Name, sf.Length);
                            _controller.Form.WriteDataToOutput(inf);
                        }
                    }
                }
            }
            else if (pgData.SelectedObject is RBFMorphing.ViewImportFile viewImportFile)
            {
                if (_bindingList != null)
                {
                    // Name is required. pgData_PropertyValueChanged fills it from the file name
                    // when the path is set and Name is still empty.
                    if (!string.IsNullOrEmpty(viewImportFile.Name))
                    {
                        if (File.Exists(viewImportFile.FileFullPath))
                        {
                            try
                            {
                                RBFMorphing.ImportedNodes importedNodes = new RBFMorphing.ImportedNodes
                                {
                                    Name = viewImportFile.Name,
                                };
                                // Add comes after loading, so a file that throws while loading
                                // never reaches the list. The exception text is shown in a message
                                // box instead.
                                importedNodes.LoadCsvFile(viewImportFile.FileFullPath);
                                _bindingList.Add(importedNodes);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                    }
                }
            }
            // Closes in every outcome, including a duplicate, a missing name or a failed load, so
            // the user must reopen the dialog to try again.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills in an empty name from the chosen file. For example, choosing an existing "pts.csv"
        /// sets Name to "pts", while a name the user has already typed is kept.
        /// </summary>
        private void pgData_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The null-conditional skips grid items that have no property descriptor, and
            // comparing with true turns the resulting bool? into a plain condition.
            if (e.ChangedItem.PropertyDescriptor?.Name.Equals("FileFullPath") == true)
            {
                if (s is PropertyGrid pgr)
                {
                    var viewFile = pgr.SelectedObject as RBFMorphing.ViewImportFile;
                    if (viewFile != null && string.IsNullOrEmpty(viewFile.Name))
                    {
                        // The name is derived only for a file that exists, so a mistyped path
                        // leaves Name empty.
                        if (File.Exists(viewFile.FileFullPath))
                        {
                            viewFile.Name = Path.GetFileNameWithoutExtension(viewFile.FileFullPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the designer's component container, if any, before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// These explicit IFormBase members just forward to the form's own Visible, Show and
        /// Location, so callers that hold the interface drive this form directly.
        /// </summary>
        bool IFormBase.Visible
        {
            get => this.Visible;
            set => this.Visible = value;
        }
        void IFormBase.Show() => base.Show();

        #region 窗体设计器字段和方法
        /// <summary>
        /// Stays null unless the designer adds non-visual components, which is why Dispose checks
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The grid fills the group box, which stretches with the form, while OK and Cancel stay
        /// anchored at the bottom right. AcceptButton and CancelButton map Enter to OK and Esc to
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbProperties = new System.Windows.Forms.GroupBox();
            this.pgData = new System.Windows.Forms.PropertyGrid();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbProperties
            // 
            this.gbProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbProperties.Controls.Add(this.pgData);
            this.gbProperties.Location = new System.Drawing.Point(12, 6);
            this.gbProperties.Name = "gbProperties";
            this.gbProperties.Size = new System.Drawing.Size(310, 364);
            this.gbProperties.TabIndex = 0;
            this.gbProperties.TabStop = false;
            this.gbProperties.Text = "groupBox1";
            // 
            // pgData
            // 
            this.pgData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgData.Location = new System.Drawing.Point(3, 21);
            this.pgData.Name = "pgData";
            this.pgData.Size = new System.Drawing.Size(304, 340);
            this.pgData.TabIndex = 0;
            this.pgData.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgData_PropertyValueChanged);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(160, 376);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 32);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(241, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmRBFMorphAdd
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 411);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbProperties);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 450);
            this.Name = "FrmRBFMorphAdd";
            this.ShowInTaskbar = false;
            this.Text = "FrmRBFMorphAdd";
            this.Load += new System.EventHandler(this.FrmRBFMorphAdd_Load);
            this.gbProperties.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Works together with the manual start position set in the constructor, so the value
        /// assigned here is where the dialog appears.
        /// </summary>
        Point IFormBase.Location
        {
            get => Location;
            set => Location = value;
        }


    }
}
