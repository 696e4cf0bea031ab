// Stand-in for the Sunny.UI controls: each a plain WinForms control.
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>
    /// Unlike Sunny.UI's UIEditForm, this stub has no Cancel button.
    /// </summary>
    public class UIEditForm : Form
    {
        protected readonly Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

        public UIEditForm()
        {
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }
}
