using Obsalin.Shared.Lib;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class SettingsTests : WindowTest
    {
        static void Options(Form form, Action<FrmIngatlantajoloHuSetting> act)
        {
            OnDialog(act);
            Click(form, "BtnOtherOptions");
        }

        [Fact]
        public void OkKeepsTheFieldsAndReopeningShowsTheSamePassword()
        {
            FrmIngatlantajoloHu2 form = Open();
            Options(form, dialog =>
            {
                Get<TextBox>(dialog, "Password").Text = "secret";
                Get<TextBox>(dialog, "IntervalDetailMax").Text = "7";
                Get<Button>(dialog, "btnOK").PerformClick();
            });
            AppSettings saved = App.Load<AppSession>("IngatlantajoloHu.session.json", null).Cfg;
            Assert.Equal(7, saved.IntervalDetailMax);
            Assert.NotEqual("secret", saved.Password);

            string password = null;
            Options(form, dialog =>
            {
                password = Get<TextBox>(dialog, "Password").Text;
                dialog.Close();
            });
            Assert.Equal("secret", password);
        }

        [Fact]
        public void ResetPutsTheDefaultsInTheFields()
        {
            FrmIngatlantajoloHu2 form = Open();
            var defaults = new AppSettings();
            string[] fields = null;
            Options(form, dialog =>
            {
                Get<TextBox>(dialog, "IntervalDetailMin").Text = "9";
                Get<TextBox>(dialog, "FilterUrls").Text = "x";
                Get<Button>(dialog, "BtnReset").PerformClick();
                fields = new[] { Get<TextBox>(dialog, "IntervalDetailMin").Text, Get<TextBox>(dialog, "FilterUrls").Text, Get<ComboBox>(dialog, "PhoneFormat").Text };
                dialog.Close();
            });
            Assert.Equal(new[] { "1", defaults.FilterUrls, defaults.PhoneFormat }, fields);
        }

        [Fact]
        public void ANonNumberIntervalIsLoggedAndKeepsTheDialogOpenUntilItIsMended()
        {
            FrmIngatlantajoloHu2 form = Open();
            DialogResult first = DialogResult.OK;
            Options(form, dialog =>
            {
                Get<TextBox>(dialog, "IntervalDetailMin").Text = "x";
                Get<TextBox>(dialog, "IntervalDetailMax").Text = "7";
                Get<Button>(dialog, "btnOK").PerformClick();
                first = dialog.DialogResult;
                Get<TextBox>(dialog, "IntervalDetailMin").Text = "2";
                Get<Button>(dialog, "btnOK").PerformClick();
            });
            Assert.Contains("btnOK_Click", File.ReadAllText(Path.Combine(Folder, "debug.log")));
            Assert.Equal(DialogResult.None, first);
            AppSettings cfg = Get<AppSession>(form, "Session").Cfg;
            Assert.Equal(new[] { 2, 7 }, new[] { cfg.IntervalDetailMin, cfg.IntervalDetailMax });
        }

        [Fact]
        public void TheBrowserBlocksTheListedUrlsFromTheStart()
        {
            var session = new AppSession("IngatlantajoloHu", "IngatlantajoloHu", new AppSettings { FilterUrls = "blocked" });
            App.Save("IngatlantajoloHu.session.json", session);
            string blocked = Page("blocked.html", "<h1>Blocked</h1>");
            string allowed = Page("allowed.html", "<h1>Allowed</h1>");

            UcBrowser browser = Get<UcBrowser>(Open(), "Browser");
            Wait(browser.InitDriver(""));
            Assert.False(Wait(browser.Navigate(blocked)));
            Assert.Null(Wait(WebView2Helper.FindElementSafe(browser.Driver, "//h1", false)));
            Assert.True(Wait(browser.Navigate(allowed)));
            Assert.Equal("Allowed", Wait(Wait(WebView2Helper.FindElementSafe(browser.Driver, "//h1", false)).GetInnerTextAsync()));
        }

        static void Wait(Task task) => PumpUntil(() => task.IsCompleted);

        static T Wait<T>(Task<T> task)
        {
            PumpUntil(() => task.IsCompleted);
            return task.Result;
        }
    }
}
