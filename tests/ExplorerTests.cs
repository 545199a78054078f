using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MeetingTools.Tests
{
    public class ExplorerTests : Harness
    {
        private static string BrowserSaw()
        {
            // The harness deletes this log before every test. If the browser never writes it
            // within the ten seconds Pump allows, ReadAllText throws.
            Pump(() => File.Exists(BrowserLog));
            return File.ReadAllText(BrowserLog).Trim();
        }

        private void EndTrial()
        {
            // Start must come first: the harness deletes the whole settings tree, and OpenSubKey
            // in SetTrialStart returns null until a start has created the Keys key.
            Start();
            // 31 days back is one more than the 30 days a fresh start reports, so the next Start
            // brings up the trial reminder.
            SetTrialStart(DateTime.Today.AddDays(-31));
        }

        private void Activate(string code)
        {
            // Registered before the label click, because the click can show this window modally
            // and only the harness timer hands it to this handler.
            OnDialog<ActivationForm>(f =>
            {
                Field<TextBox>(f, "activationCodeTextBox").Text = code;
                Field<Button>(f, "activateButton").PerformClick();
                f.Close();
            });
            ClickOn(Field<Label>(Shown<SplashForm>(), "trialVersionLabel"));
        }

        [Fact]
        public void SettingsAreSavedAndReadBackAtTheNextStart()
        {
            Start();
            OnDialog<OptionsForm>(f =>
            {
                Field<CheckBox>(f, "showCommentsCheckBox").Checked = true;
                Field<CheckBox>(f, "showSplashCheckBox").Checked = false;
                Field<Button>(f, "OKbutton").PerformClick();
            });
            Click("explorerSettingsRibbonButton");
            // The new module must read back what the first one saved.
            Start();
            Assert.True(Globals.ShowCommentsInMeetingForm);
            Assert.False(Globals.ShowSplashScreen);
        }

        [Fact]
        public void CancelInSettingsChangesNothing()
        {
            Start();
            OnDialog<OptionsForm>(f =>
            {
                Field<CheckBox>(f, "showInfoCheckBox").Checked = false;
                Field<Button>(f, "cancelButton").PerformClick();
            });
            Click("explorerSettingsRibbonButton");
            Assert.True(Globals.ShowInfoInStatusControl);
            Assert.Equal("1", Option("ShowInfoInStatusControl"));
        }

        [Fact]
        public void ProgramInfoShowsTheTrialDaysLeft()
        {
            Start();
            Click("explorerProgramInfoRibbonButton");
            Assert.Equal("Trial version: 30 days left.", Field<Label>(Shown<AboutForm>(), "licenceLabel").Text);
        }

        [Fact]
        public void OnlineInfoOpensTheSiteInTheDefaultBrowser()
        {
            Start();
            Click("explorerOnlineInfoRibbonButton");
            Assert.Equal("http://www.agenda-helper.example", BrowserSaw());
        }

        [Fact]
        public void BuyOpensTheCheckoutPageInTheDefaultBrowser()
        {
            EndTrial();
            OnDialog<TrialReminderForm>(f => Field<Button>(f, "cmdBuy").PerformClick());
            Start();
            // StartsWith lets the address carry more parameters after the product id.
            Assert.StartsWith("https://secure.shareit.com/shareit/checkout.html?productid=300607208", BrowserSaw());
        }

        [Fact]
        public void RegisterLeavesTheReminderOpenWhileUnlicensed()
        {
            EndTrial();
            var stillOpen = false;
            OnDialog<TrialReminderForm>(f =>
            {
                // Registered before Register is clicked, so the timer closes the activation window
                // and PerformClick returns in time to read Visible.
                OnDialog<ActivationForm>(a => a.Close());
                Field<Button>(f, "cmdRegister").PerformClick();
                stillOpen = f.Visible;
                f.Close();
            });
            Start();
            Assert.True(stillOpen);
        }

        [Fact]
        public void TheLicenceServerRefusesAndNothingIsStored()
        {
            Start();
            Activate("11111111-2222-3333-4444-555555555555");
            Assert.Equal(new[] { "The activation was not granted:\nRefused: the activation code 11111111-2222-3333-4444-555555555555 is not known to this licence server." }, Messages);
            Assert.False(Globals.IsLicensed);
            using (var keys = Registry.CurrentUser.OpenSubKey(Settings + "\\Keys"))
            {
                // GetValue gives null for a missing value, so these require the values to exist
                // and be empty.
                Assert.Equal("", keys.GetValue("Key 2"));
                Assert.Equal("", keys.GetValue("Key 3"));
            }
        }

        [Fact]
        public void AnEmptyActivationCodeMakesNoCall()
        {
            Start();
            // A lone space counts as missing: only one message, with no refusal text from the
            // server.
            Activate(" ");
            Assert.Equal(new[] { GlobalResoures.Resources.ActivationCodeMissing }, Messages);
        }
    }
}
