/*
 * Settings dialog that loads an AppSettings object into its controls and writes the edited values
 * back into the session's configuration. The Load handler fills the controls through SetCfg before
 * it sets IsInitialized, so change events fired while loading do not rebuild the phone-prefix
 * preview. The phone format, the save-only-with-phone checkbox and the phone-prefix text are
 * written into Session.Cfg as soon as they change. The other fields are written only by the OK
 * handler, which parses the interval boxes as integers and stores the password through EncryptRSA.
 */
using System;
using Sunny.UI;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AngleSharp.Html.Parser;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Net.Http;
using Z.ExtensionMethods;
using Timer = System.Threading.Timer;

namespace Obsalin
{
    public partial class FrmBilwebSeSetting : UIEditForm
    {
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has filled the controls, so that the TextChanged and
        /// SelectedIndexChanged events raised by SetCfg do not run SetFilterPhoneInitial on
        /// half-loaded values.
        /// </summary>
        private bool IsInitialized = false;
        private System.ComponentModel.IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        /// <summary>
        /// Tab pages take the form's BackColor. The form adds itself to App.TranslateForms and
        /// applies the current strings at once.
        /// </summary>
        public FrmBilwebSeSetting(AppSession session)
        {
            InitializeComponent();
            this.Session = session;
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Written to Session.Cfg immediately, so closing the dialog without OK does not undo
            // this change.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (IsInitialized) SetFilterPhoneInitial();
        }

        private void FrmBilwebSeSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            IsInitialized = true;
            // Builds the preview once, after all controls hold the loaded values.
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Refills the controls from a fresh AppSettings. IsInitialized is already true here,
            // so the preview is rebuilt through the change events. Session.Cfg itself changes only
            // through those event handlers or when OK is pressed.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records how far the save got (0, 2 or 3), so the debug message shows which stage
            // threw.
            int i = 0;
            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                i = 2;
                // Each interval box is compared with one string from Module1.SERT and replaced by
                // another before it is parsed below.
                if (IntervalListMin.Text == Module1.SERT("ꇂ", 1087349234)) IntervalListMin.Text = Module1.SERT("\uE14A", 1917837691);
                if (IntervalListMax.Text == Module1.SERT("腫", 370508123)) IntervalListMax.Text = Module1.SERT("Ɯ", 1327497641);
                if (IntervalNextPageMin.Text == Module1.SERT("䬩", 1096370969)) IntervalNextPageMin.Text = Module1.SERT("磟", 1055291630);
                if (IntervalNextPageMax.Text == Module1.SERT("\uF49D", 66843821)) IntervalNextPageMax.Text = Module1.SERT("叕", 1364480992);
                if (IntervalDetailMin.Text == Module1.SERT("襳", 1538361667)) IntervalDetailMin.Text = Module1.SERT("鉣", 2058785362);
                if (IntervalDetailMax.Text == Module1.SERT("ꙫ", 1447929435)) IntervalDetailMax.Text = Module1.SERT("蘳", 1069843974);
                // Drops one trailing character from FilterUrls when it equals the given string.
                if (StringHelper.Right(FilterUrls.Text, 1) == Module1.SERT("᫛", 2059344551))
                    FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
                i = 3;
                
                Session.Cfg.Username = Username.Text;
                // The password is stored only in the form EncryptRSA returns. SetCfg reverses it
                // with DecryptRSA.
                Session.Cfg.Password = Password.Text.EncryptRSA(Module1.SERT("", 1106874438));
                
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Convert.ToInt32 throws on non-numeric or out-of-range text. Fields assigned
                // before the throw stay changed in Session.Cfg, and LastUpdate is not set.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                // Set only when every field above has been stored without an exception.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception exception)
            {
                App.Debug(string.Format(Module1.SERT("ℱ℃℔ℇ⅂ℑℇ№№ℋℌ℅⅂ℑ№ℇℒ⅂ℙ⅒℟⅂⅘⅂ℙ⅓℟", 1369973090), i, exception.Message), Module1.SERT("鷓鷴鷼鷵", 304258458));
                // Resetting DialogResult to None keeps the dialog open so the user can correct the
                // input after the message box.
                DialogResult = DialogResult.None;
                MessageBox.Show(exception.Message);
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (IsInitialized) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Copies every setting into its control without touching Session.Cfg. Text-box values such
        /// as the intervals are shown as plain decimal text.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so an empty stored password leaves the box blank instead of keeping
            // the previous text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact returns -1 when the stored format is not in the list, which clears
            // the selection.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (string.IsNullOrEmpty(cfg.Password) == false)
                Password.Text = cfg.Password.DecryptRSA(Module1.SERT("", 1194809548));
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = "" + cfg.IntervalListMin;
            IntervalListMax.Text = "" + cfg.IntervalListMax;
            IntervalNextPageMin.Text = "" + cfg.IntervalNextPageMin;
            IntervalNextPageMax.Text = "" + cfg.IntervalNextPageMax;
            IntervalDetailMin.Text = "" + cfg.IntervalDetailMin;
            IntervalDetailMax.Text = "" + cfg.IntervalDetailMax;
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            // Every caption comes from the current CT instance. The same Options string serves as
            // the window title, the first tab's caption and a section label.
            var K = CT.Current;
            Text = K.Options;
            TabOptions.Text = K.Options;
            TabFilters.Text = K.Filters;
            LblLogin.Text = K.Login;
            LblUsername.Text = K.Username;
            LblPassword.Text = K.Password;
            LblOptions.Text = K.Options;
            IsSaveOnlyHasPhone.Text = K.IsSaveOnlyHasPhone;
            LblInterval.Text = K.Interval;
            LblIntervalList.Text = K.GetList;
            LblIntervalNextPage.Text = K.NextPage;
            LblIntervalDetail.Text = K.GetDetail;
            LblSecond1.Text = K.Seconds;
            LblSecond2.Text = K.Seconds;
            LblSecond3.Text = K.Seconds;
            LblFilterUrls.Text = K.FilterBlockedUrls;
            BtnReset.Text = K.ResetDefault;
        }

        /// <summary>
        /// Rebuilds the preview label from the selected phone format and the comma-free prefix
        /// list. It also strips one string from the prefix box and stores the result in
        /// Session.Cfg.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            // Default preview text, kept when the format or the prefix box is empty or when an
            // exception occurs.
            var info = Module1.SERT("ᔕᔈᔌᔆᕆᕆ", 1682249022);
            try
            {
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("崟", 1431330104), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    // The prefix is the part of the format text between two marker strings.
                    var prefix = StringHelper.GetBetween(PhoneFormat.Text, Module1.SERT("僁", 338776297), Module1.SERT("晍", 1667917412));
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // Each separated entry becomes prefix + entry + a fixed suffix. With two
                        // entries the preview holds two such strings joined by the separator
                        // below.
                        var ArrayData = FilterPhoneInitial.Text.Split(Module1.SERT("袓", 239569064), StringSplitOptions.None);
                        var ListData = new List<string>();
                        foreach (var item in ArrayData)
                        {
                            ListData.Add(prefix + item + Module1.SERT("泣泣", 1335913627));
                        }

                        info = String.Join(Module1.SERT("淡淭", 1304063437), ListData);
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures are only logged. The label is still updated below with whatever info
                // holds.
                App.Debug(Module1.SERT("", 1052728494) + exception.Message, Module1.SERT("À", 1750835574));
            }

            // The localized PhoneInitial caption is appended after the preview text.
            FilterPhoneInitialInfo.Text = info + Module1.SERT("ｯ｡", 1422065473) + BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
