/*
 * Customizes the standard collection editor dialog: once the base class builds its form, the panel
 * holding the add and remove buttons is found by control name and cut to two columns, both buttons
 * get new labels, and the remove button goes in the second column.
 */
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
namespace CPSO.Forms
{
    public class MyCollectionEditor : CollectionEditor
    {
        public MyCollectionEditor(System.Type type) : base(type)
        {

        }

        protected override CollectionForm CreateCollectionForm()
        {
            var frm = base.CreateCollectionForm();
            // First throws if no control has this name, so the null checks below catch only a
            // control of another type.
            Control ctl = frm.Controls.Find("addRemoveTableLayoutPanel", true).First();
            TableLayoutPanel tlp = ctl as TableLayoutPanel;
            if (tlp == null) return frm;
            tlp.ColumnCount = 2;
            ctl = frm.Controls.Find("addButton", true).First();
            Button btnAdd = ctl as Button;
            if (btnAdd != null)
            {
                btnAdd.Text = "增加";
            }
            ctl = frm.Controls.Find("removeButton", true).First();
            Button btnRemove = ctl as Button;
            if (btnRemove != null)
            {
                btnRemove.Text = "移除";
                // Column 1 is the second of the two columns set above.
                tlp.SetColumn(btnRemove, 1);
            }
            return frm;
        }

    }
}
