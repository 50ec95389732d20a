/*
 * Stand-in for the SunnyUI control library, which no registry here serves: its controls as the
 * plain Windows Forms controls under their names, an edit form with an OK button, and a settings
 * base class with one shared instance.
 */
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : Form
    {
        protected Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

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

    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }
}
