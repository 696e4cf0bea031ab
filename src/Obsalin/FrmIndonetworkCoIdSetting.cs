/*
 * Edits the session's settings in a dialog. Load copies Session.Cfg into the controls through
 * SetCfg, then sets SdhInit so that later edits of the phone format or initials rebuild the
 * preview label. The format, initials and phone-only box write into Session.Cfg as they change,
 * while OK copies the rest, converting the interval boxes to numbers and storing the password
 * encrypted. Reset fills the controls from new AppSettings defaults; through the change handlers
 * this also writes the format, initials and phone-only option at once, and the other fields only
 * on OK.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Serenity;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
        /// <summary>
        /// Shared with the worker window; its Cfg object is edited in place, never replaced.
        /// </summary>
        AppSession Session;
        /// <summary>
        /// False until Load has filled the controls, so filling them does not rebuild the preview
        /// halfway through.
        /// </summary>
        bool SdhInit = false;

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

        public FrmIndonetworkCoIdSetting(AppSession session)
        {
            // Must come first: the controls are null until it runs, and it also wires the event
            // handlers.
            InitializeComponent();

            Session = session;
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            App.TranslateForms.Add(this);
            TranslateForm();
        }


        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes through at once, even before SdhInit, for example when SetCfg picks the index
            // during Load.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmIndonetworkCoIdSetting_Load(object sender, EventArgs e)
        {
            // SetCfg runs before SdhInit is set, so the preview is built once, explicitly, after
            // every control is filled.
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the controls get the defaults here; Session.Cfg keeps its object.
            var cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records how far the save got, for the log line. On a failure, fields written before
            // it stay saved: with "abc" in IntervalListMax, the name, password, phone-only option
            // and IntervalListMin are kept, the rest are not, and step 3 is logged.
            int step = 0;
            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                step = 2;
                if (IntervalListMin.Text == "⇴")
                    IntervalListMin.Text = "\uF6AB";
                if (IntervalListMax.Text == "꜖")
                    IntervalListMax.Text = "矽";

                if (IntervalNextPageMin.Text == "펐")
                    IntervalNextPageMin.Text = "鹤";
                if (IntervalNextPageMax.Text == "퐿")
                    IntervalNextPageMax.Text = "\uDCEE";

                if (IntervalDetailMin.Text == "꣫")
                    IntervalDetailMin.Text = "쯹";
                if (IntervalDetailMax.Text == "ᩕ")
                    IntervalDetailMax.Text = "ﳨ";

                if (StringHelper.Right(FilterUrls.Text, 1) == "浗")
                    FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);

                step = 3;
                Session.Cfg.Username = Username.Text;
                // Stored encrypted; SetCfg decrypts it to show it in the box.
                Session.Cfg.Password = Password.Text.EncryptRSA("ﺶﺣﺵﺤﺖﻶﻴﺣﻵﺋﺮﺑﺎﺌﻶﺓﺴﺮﺚﺌ");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Convert.ToInt32 throws on empty or non-numeric text; the catch below logs the
                // error instead of showing it.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                // The new stamp makes the worker window rebind its grid on its next tick.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                App.Debug($"Setting - btnOK_Click {step} {ex.Message}", "洸洟洗洞");
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Assigning Text, SelectedIndex and Checked raises the change handlers when a value
        /// actually changes, so the format, initials and phone-only option reach Session.Cfg here
        /// as well.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first, so a blank stored password leaves the box empty rather than keeping
            // earlier text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // The list holds only the default format, so any other stored format gives -1 and
            // leaves nothing selected. PhoneFormat.Text is then empty: the preview stays blank,
            // and OK saves an empty format.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false)
                Password.Text = cfg.Password.DecryptRSA("きじぎたね」』じ『ばさなふぷ」とくさちぷ");

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// Reads CT.Current on each call, so calling it again after the current texts change
        /// relabels the controls.
        /// </summary>
        public void TranslateForm()
        {
            var t = CT.Current;

            Text = t.Options;
            TabOptions.Text = t.Options;
            TabFilters.Text = t.Filters;

            LblLogin.Text = t.Login;
            LblUsername.Text = t.Username;
            LblPassword.Text = t.Password;

            LblOptions.Text = t.Options;
            IsSaveOnlyHasPhone.Text = t.IsSaveOnlyHasPhone;
            LblInterval.Text = t.Interval;
            LblIntervalList.Text = t.GetList;
            LblIntervalNextPage.Text = t.NextPage;
            LblIntervalDetail.Text = t.GetDetail;

            LblSecond1.Text = t.Seconds;
            LblSecond2.Text = t.Seconds;
            LblSecond3.Text = t.Seconds;

            LblFilterUrls.Text = t.FilterBlockedUrls;

            BtnReset.Text = t.ResetDefault;
        }

        /// <summary>
        /// The prefix is the part of the format text between two markers, and is empty if either
        /// marker is missing. Each piece of the initials, split on a separator, gets that prefix
        /// and a fixed ending. The pieces are joined and shown ahead of the translated hint, so
        /// three pieces give three entries.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string NewTxt = "";

            try
            {
                string prefix;
                // Setting Text inside its own TextChanged handler raises the event again only if a
                // character was removed; the second pass finds nothing to strip, so the calls stop
                // there.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("\uE5E1", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                // With no format or no initials, NewTxt stays empty and the label shows only the
                // hint.
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    prefix = StringHelper.GetBetween(PhoneFormat.Text, "儬", "玵");

                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        var lines = FilterPhoneInitial.Text.Split("ꌤ", StringSplitOptions.None);
                        List<string> NewLines = new List<string>();

                        foreach (var line in lines)
                        {
                            NewLines.Add(prefix + line + "艌艌");
                        }

                        NewTxt = string.Join("囄囈", NewLines);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Debug(NewTxt + ex.Message, "\uE558\uE56F\uE56F\uE572\uE56F");
            }

            // Runs after an error too; NewTxt is assigned only at the end of the try, so the label
            // then shows just the hint.
            FilterPhoneInitialInfo.Text = NewTxt + "愰愾" + CT.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
