/*
 * The settings dialog's controls: login, options, phone format and intervals on one tab, blocked
 * URLs on the other.
 */
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmBilwebSeSetting
    {
        private void InitializeComponent()
        {
            LblLogin = new UILabel { Left = 10, Top = 10, AutoSize = true };
            LblUsername = new UILabel { Left = 20, Top = 38, AutoSize = true };
            Username = new UITextBox { Left = 150, Top = 35, Width = 220 };
            LblPassword = new UILabel { Left = 20, Top = 68, AutoSize = true };
            Password = new UITextBox { Left = 150, Top = 65, Width = 220, UseSystemPasswordChar = true };
            LblOptions = new UILabel { Left = 10, Top = 100, AutoSize = true };
            IsSaveOnlyHasPhone = new UICheckBox { Left = 20, Top = 122, AutoSize = true };
            LblPhoneFormat = new UILabel { Left = 20, Top = 153, AutoSize = true, Text = "Phone format" };
            PhoneFormat = new UIComboBox { Left = 150, Top = 150, Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            PhoneFormat.Items.AddRange(new object[] { "Sverige (+46)", "Norge (+47)", "Danmark (+45)" });
            LblFilterPhoneInitial = new UILabel { Left = 20, Top = 183, AutoSize = true, Text = "Phone initial" };
            FilterPhoneInitial = new UITextBox { Left = 150, Top = 180, Width = 220 };
            FilterPhoneInitialInfo = new UILabel { Left = 150, Top = 205, AutoSize = true };
            LblInterval = new UILabel { Left = 10, Top = 235, AutoSize = true };
            LblIntervalList = new UILabel { Left = 20, Top = 263, AutoSize = true };
            IntervalListMin = new UITextBox { Left = 150, Top = 260, Width = 40 };
            uiLabel11 = new UILabel { Left = 195, Top = 263, AutoSize = true, Text = "-" };
            IntervalListMax = new UITextBox { Left = 210, Top = 260, Width = 40 };
            LblSecond1 = new UILabel { Left = 255, Top = 263, AutoSize = true };
            LblIntervalNextPage = new UILabel { Left = 20, Top = 293, AutoSize = true };
            IntervalNextPageMin = new UITextBox { Left = 150, Top = 290, Width = 40 };
            uiLabel7 = new UILabel { Left = 195, Top = 293, AutoSize = true, Text = "-" };
            IntervalNextPageMax = new UITextBox { Left = 210, Top = 290, Width = 40 };
            LblSecond2 = new UILabel { Left = 255, Top = 293, AutoSize = true };
            LblIntervalDetail = new UILabel { Left = 20, Top = 323, AutoSize = true };
            IntervalDetailMin = new UITextBox { Left = 150, Top = 320, Width = 40 };
            uiLabel1 = new UILabel { Left = 195, Top = 323, AutoSize = true, Text = "-" };
            IntervalDetailMax = new UITextBox { Left = 210, Top = 320, Width = 40 };
            LblSecond3 = new UILabel { Left = 255, Top = 323, AutoSize = true };
            BtnReset = new UISymbolButton { Left = 20, Top = 360, Width = 130 };
            TabOptions = new TabPage();
            TabOptions.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password, LblOptions, IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo, LblInterval, LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1, LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2, LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3, BtnReset });
            LblFilterUrls = new UILabel { Left = 10, Top = 10, AutoSize = true };
            FilterUrls = new UITextBox { Left = 10, Top = 35, Width = 420, Height = 320, Multiline = true };
            TabFilters = new TabPage();
            TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls });
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            Controls.Add(Tab1);
            Tab1.BringToFront();
            ClientSize = new System.Drawing.Size(460, 460);
            Load += FrmBilwebSeSetting_Load;
            btnOK.Click += btnOK_Click;
            BtnReset.Click += BtnReset_Click;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
        }
    }
}
