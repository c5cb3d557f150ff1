// Stand-in for SunnyUI (Sunny.UI), which no package registry serves: plain WinForms controls under
// its names, with only the members this program calls.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public void ShowWarningDialog(string message)
        {
            using (var dialog = new UIForm { Text = "Warning", ClientSize = new Size(380, 120), StartPosition = FormStartPosition.CenterParent })
            {
                var ok = new UISymbolButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                dialog.Controls.Add(new UILabel { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                dialog.ShowDialog(this);
            }
        }
    }

    public class UIEditForm : UIForm
    {
        protected UISymbolButton btnOK = new OKButton { Text = "OK", Dock = DockStyle.Right };
        protected UISymbolButton btnCancel = new UISymbolButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        public UIEditForm()
        {
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
        }

        // As on Windows, btnOK's Click handlers see the result OK and may set it back to None to keep
        // the form open; Mono would close a modal form before them, as soon as its result is set.
        DialogResult? clicking;

        public new DialogResult DialogResult
        {
            get { return clicking ?? base.DialogResult; }
            set { if (clicking.HasValue) clicking = value; else base.DialogResult = value; }
        }

        class OKButton : UISymbolButton
        {
            protected override void OnClick(System.EventArgs e)
            {
                var form = (UIEditForm)FindForm();
                form.clicking = DialogResult.OK;
                base.OnClick(e);
                DialogResult result = form.DialogResult;
                form.clicking = null;
                form.DialogResult = result;
            }
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }
    public class UIProcessBar : ProgressBar { }
    public class UIDataGridView : DataGridView { }

    // A tree with check boxes; its Text is the ticked nodes' texts.
    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView()
        {
            CheckBoxes = true;
        }

        public override string Text
        {
            get { return string.Join(", ", Ticked(Nodes)); }
            set { }
        }

        static IEnumerable<string> Ticked(TreeNodeCollection nodes)
            => nodes.Cast<TreeNode>().SelectMany(n => (n.Checked ? new[] { n.Text } : new string[0]).Concat(Ticked(n.Nodes)));
    }

    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }
}
