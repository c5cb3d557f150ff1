/*
 * Lets the user edit the session's scraper settings (login, wait intervals, phone filters and
 * blocked URLs) in a dialog and roll back edits that were not accepted. The constructor snapshots
 * the session settings, and Load fills the controls through SetCfg before turning on SdhInit. Some
 * change handlers write to Session.Cfg as soon as a control changes, and btnOK_Click copies every
 * control into it. If the dialog closes without OK, the snapshot replaces the edited settings.
 * SetFilterPhoneInitial rebuilds the hint under the phone-prefix box from the chosen format and
 * the prefixes entered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmIngatlantajoloHuSetting : UIEditForm
    {
        /// <summary>
        /// Shared settings holder; its Cfg object is edited in place by the handlers below.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has filled the controls, so the change events that SetCfg raises
        /// during the first fill skip the phone-hint rebuild.
        /// </summary>
        private bool SdhInit;

        /// <summary>
        /// Holds designer components so Dispose can release them together.
        /// </summary>
        private IContainer components;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblDash1;
        private UITextBox IntervalListMax;
        private UILabel LblDash2;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblDash3;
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

        public FrmIngatlantajoloHuSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;
            //the settings the handlers change go back as they were when the dialog closes without OK
            AppSettings cfg = JsonConvert.DeserializeObject<AppSettings>(JsonConvert.SerializeObject(session.Cfg));
            // Replaces the reference rather than copying fields back, so anything holding the old
            // Cfg object still sees the edited values.
            FormClosed += (s, e) => { if (DialogResult != DialogResult.OK) session.Cfg = cfg; };

            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            // Registers the form in App.TranslateForms, then sets the captions at once for the
            // current language.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Written straight away, not only on OK; the snapshot restore undoes it on cancel.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmIngatlantajoloHuSetting_Load(object sender, EventArgs e)
        {
            // SetCfg must run before SdhInit is set, because the control changes it makes would
            // otherwise rebuild the hint from half-filled fields.
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Fills the controls with a fresh AppSettings. Most values reach Session.Cfg only on
            // OK, but handlers such as PhoneFormat's write theirs at once.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records how far the method got, so the log line shows whether a failure came before
            // the interval checks, during them, or while copying values.
            int tahap = 0;

            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                tahap = 2;

                // For each interval box, one exact text is swapped for another before conversion.
                // Any other text is left as typed.
                if (IntervalListMin.Text == Module1.SERT("ʿ", 1666581135)) IntervalListMin.Text = Module1.SERT("ᥕ", 1501305188);
                if (IntervalListMax.Text == Module1.SERT("⼟", 1438723887)) IntervalListMax.Text = Module1.SERT("猟", 1529115434);
                if (IntervalNextPageMin.Text == Module1.SERT("ᢕ", 110893221)) IntervalNextPageMin.Text = Module1.SERT("层", 509631603);
                if (IntervalNextPageMax.Text == Module1.SERT("粁", 659979441)) IntervalNextPageMax.Text = Module1.SERT("ۄ", 626853617);
                if (IntervalDetailMin.Text == Module1.SERT("雒", 1831507682)) IntervalDetailMin.Text = Module1.SERT("浭", 476474716);
                if (IntervalDetailMax.Text == Module1.SERT("\uD8D6", 1347541222)) IntervalDetailMax.Text = Module1.SERT("貿", 1978371210);
                // Drops the last character of the URL filter when it matches the given
                // one-character string.
                if (FilterUrls.Text.Right(1) == Module1.SERT("⡵", 1375676425)) FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                tahap = 3;

                Session.Cfg.Username = Username.Text;
                // The password is stored encrypted, with the same key string that SetCfg uses to
                // decrypt it.
                Session.Cfg.Password = Password.Text.EncryptRSA(Module1.SERT("⨦⨳⨥⨴⨆⩦⩤⨳⩥⨛⨾⨁⨞⨜⩦⨃⨤⨾⨊⨜", 1411787346));
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Convert.ToInt32 throws on non-numeric or out-of-range text, which jumps to the
                // catch with tahap 3. Fields already assigned keep their new values.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;

                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Debug($"btnOK_Click, tahap {tahap}: " + ex.Message, "ᯑᯎᯎᯑᯎ");
                // Clears the result so the close is not treated as OK. If the dialog is then
                // closed, the FormClosed handler restores the snapshot, undoing the partial
                // writes.
                DialogResult = DialogResult.None;
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so an empty stored password does not leave the previous text in the
            // box.
            Password.Text = "";

            // Set before PhoneFormat. On reset, both changes fire handlers, so the hint is rebuilt
            // twice and ends with the new format.
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (!string.IsNullOrEmpty(cfg.Password))
                Password.Text = cfg.Password.DecryptRSA(Module1.SERT("⨦⨳⨥⨴⨆⩦⩤⨳⩥⨛⨾⨁⨞⨜⩦⨃⨤⨾⨊⨜", 1411787346));

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            var T = Sunny.UI.BaseConfig<CT>.Current;
            // The same Options caption is used for the window, the first tab and its heading
            // label.
            Text = T.Options;

            TabOptions.Text = T.Options;
            TabFilters.Text = T.Filters;

            LblLogin.Text = T.Login;
            LblUsername.Text = T.Username;
            LblPassword.Text = T.Password;
            LblOptions.Text = T.Options;
            IsSaveOnlyHasPhone.Text = T.IsSaveOnlyHasPhone;
            LblInterval.Text = T.Interval;
            LblIntervalList.Text = T.GetList;
            LblIntervalNextPage.Text = T.NextPage;
            LblIntervalDetail.Text = T.GetDetail;
            LblSecond1.Text = T.Seconds;
            LblSecond2.Text = T.Seconds;
            LblSecond3.Text = T.Seconds;
            LblFilterUrls.Text = T.FilterBlockedUrls;

            BtnReset.Text = T.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            string info = "";

            try
            {
                // Strips every occurrence of a fixed string from the prefix box and stores the
                // result in the session.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("ჶ", 179572945), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (!string.IsNullOrEmpty(PhoneFormat.Text)
                    && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The number prefix is the part of the selected format between two fixed
                    // markers.
                    var before = PhoneFormat.Text.GetBetween(Module1.SERT("獼", 1991406420), Module1.SERT("Ⴝ", 1780879508));
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // Splitting uses StringSplitOptions.None, so an empty piece between
                        // separators gives a pattern that is just the prefix plus the fixed
                        // ending, and duplicates give duplicate patterns. With two pieces "a" and
                        // "b", the hint is before+"a"+ending and before+"b"+ending, joined by the
                        // separator.
                        string[] initials = FilterPhoneInitial.Text.Split(Module1.SERT("풸", 1301992579), StringSplitOptions.None);
                        List<string> patterns = new List<string>();
                        foreach (string s in initials)
                        {
                            patterns.Add(before + s + Module1.SERT("\uE103\uE103", 1968103803));
                        }
                        info = string.Join(Module1.SERT("经练", 2079751907), patterns);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Debug("SetFilterPhoneInitial: " + ex.Message, Module1.SERT("왋왼왼왡왼", 460244494));
            }

            // Runs even after an exception or empty input; then info is empty and the label shows
            // only the fixed separator and the translated caption.
            FilterPhoneInitialInfo.Text = info + Module1.SERT("\u0B53\u0B5D", 1642204029) + BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
