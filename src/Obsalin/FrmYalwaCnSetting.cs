/*
 * Lets the user edit the settings held in Session.Cfg. Load copies the current settings into the
 * controls through SetCfg and then sets SdhInit, so that later edits to the phone format or phone
 * prefixes rebuild the preview label through SetFilterPhoneInitial. Those edits, and the checkbox,
 * write to Session.Cfg straight away. The OK handler first checks that every interval box parses
 * as an integer, then writes the remaining fields and stamps LastUpdate; on any exception it keeps
 * the dialog open and shows the message. Reset refills the controls from a fresh AppSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmYalwaCnSetting : UIEditForm
    {
        /// <summary>
        /// Shared session whose Cfg is read by Load and written by the change handlers and by OK.
        /// </summary>
        AppSession Session = null;

        /// <summary>
        /// Stays false until Load has filled the controls, so the change handlers skip the preview
        /// refresh while SetCfg first populates them. Once it is true, a later SetCfg call from
        /// Reset does trigger the refresh.
        /// </summary>
        bool SdhInit = false;

        private IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblTo1;
        private UITextBox IntervalListMax;
        private UILabel LblTo2;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblTo3;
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

        public FrmYalwaCnSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;
            // Gives both tab pages the form's background colour so they blend with it.
            this.TabOptions.BackColor = this.BackColor;
            this.TabFilters.BackColor = this.BackColor;

            // Registers the form in App.TranslateForms, then applies the current language texts at
            // once.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selected format in Session.Cfg immediately rather than waiting for OK.
            Session.Cfg.PhoneFormat = this.PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmYalwaCnSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the controls are reset from the default AppSettings. Fields written directly by
            // handlers can still change Session.Cfg as SetCfg assigns values.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records the stage reached (0 for the phone fields, 2 for validation, 3 for writing)
            // so the debug log shows where an exception occurred.
            int p = 0;
            try
            {
                Session.Cfg.PhoneFormat = this.PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = this.FilterPhoneInitial.Text;

                p = 2;
                if (IntervalListMin.Text == "⍨") IntervalListMin.Text = "􋧔";
                if (IntervalListMax.Text == "") IntervalListMax.Text = "";
                if (IntervalNextPageMin.Text == "") IntervalNextPageMin.Text = "嶲";
                if (IntervalNextPageMax.Text == "") IntervalNextPageMax.Text = "";
                if (IntervalDetailMin.Text == "") IntervalDetailMin.Text = "";
                if (IntervalDetailMax.Text == "") IntervalDetailMax.Text = "";
                if (FilterUrls.Text.Right(1) == "") FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                // The parsed values are discarded. This pass exists so that a non-numeric box, for
                // example "abc" in IntervalDetailMax, throws a FormatException at stage 2 before
                // any stage-3 field is written.
                foreach (var box in new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax }) Convert.ToInt32(box.Text);
                p = 3;
                Session.Cfg.Username = this.Username.Text;
                // Stored encrypted. SetCfg decrypts it with DecryptRSA using the same string
                // argument, so the two arguments must stay identical.
                Session.Cfg.Password = this.Password.Text.EncryptRSA("UIЄNөωroုックびኇ果UIАղСтດ彡ᦥpニτᵰcetb");
                Session.Cfg.IsSaveOnlyHasPhone = this.IsSaveOnlyHasPhone.Checked;
                Session.Cfg.IntervalListMin = Convert.ToInt32(this.IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(this.IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(this.IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(this.IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(this.IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(this.IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = this.FilterUrls.Text;
                // Stamped in UTC only after every field has been written successfully.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                App.Debug($"btnOK_Click {p}, {ex.Message}", "OK");
                // Clearing DialogResult keeps the form open so the user can correct the input.
                DialogResult = DialogResult.None;
                MessageBox.Show(this, ex.Message, Text);
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            this.Username.Text = cfg.Username;
            // Clears the box first so an empty stored password leaves it blank rather than showing
            // the previous value.
            this.Password.Text = "";
            this.FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact gives -1 when no item matches, and that value is assigned as it is.
            this.PhoneFormat.SelectedIndex = this.PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false) this.Password.Text = cfg.Password.DecryptRSA("UIЄNөωroုックびኇ果UIАղСтດ彡ᦥpニτᵰcetb");
            this.IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            this.IntervalListMin.Text = cfg.IntervalListMin.ToString();
            this.IntervalListMax.Text = cfg.IntervalListMax.ToString();
            this.IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            this.IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            this.IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            this.IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            this.FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            // Every text comes from the current translation. The form title, the Options tab and
            // LblOptions all share t.Options.
            var t = CT.Current;

            this.Text = t.Options;
            this.TabOptions.Text = t.Options;
            this.TabFilters.Text = t.Filters;
            this.LblLogin.Text = t.Login;
            this.LblUsername.Text = t.Username;
            this.LblPassword.Text = t.Password;
            this.LblOptions.Text = t.Options;
            this.IsSaveOnlyHasPhone.Text = t.IsSaveOnlyHasPhone;
            this.LblInterval.Text = t.Interval;

            this.LblIntervalList.Text = t.GetList;
            this.LblIntervalNextPage.Text = t.NextPage;
            this.LblIntervalDetail.Text = t.GetDetail;
            this.LblSecond1.Text = t.Seconds;
            this.LblSecond2.Text = t.Seconds;
            this.LblSecond3.Text = t.Seconds;
            this.LblFilterUrls.Text = t.FilterBlockedUrls;
            this.BtnReset.Text = t.ResetDefault;
        }

        /// <summary>
        /// Rebuilds the preview label from PhoneFormat and FilterPhoneInitial, and also saves the
        /// filter text to Session.Cfg.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string info = "", s;
            try
            {
                this.FilterPhoneInitial.Text = this.FilterPhoneInitial.Text.Replace("", "");
                Session.Cfg.FilterPhoneInitial = this.FilterPhoneInitial.Text;

                if (string.IsNullOrEmpty(this.PhoneFormat.Text) == false && string.IsNullOrEmpty(this.FilterPhoneInitial.Text) == false)
                {
                    // The part of the format text between the "111" and "222" markers becomes the
                    // prefix for every entry.
                    s = PhoneFormat.Text.GetBetween("111", "222");
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // StringSplitOptions.None keeps empty entries, so "3,,5" yields three
                        // entries, one of them empty.
                        var arr = FilterPhoneInitial.Text.Split(",", StringSplitOptions.None);
                        List<string> list = new List<string>();
                        foreach (string l in arr)
                        {
                            list.Add(s + l + "");
                        }
                        // The entries are joined with "、" to form the preview text.
                        info = string.Join("、", list);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, info is whatever was assigned before the failure.
                App.Debug($"SetFilterPhoneInitial, {ex.Message}", "ERR");
            }
            // Runs after the try/catch, so the label is set even when an exception was caught,
            // always ending with the CT.Current.PhoneInitial text.
            FilterPhoneInitialInfo.Text = info + "" + CT.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here. Base Dispose runs last.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
