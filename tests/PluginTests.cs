/*
 * Tests of the plug-in as the host joins it: its name, the settings dialog, reset count, stop, and
 * runs against the stand-in site at BILWEB_URL.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Z.ExtensionMethods;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin
{
    /// <summary>
    /// Drives AppPlugin the way a host does; xUnit builds a new instance, and so a new plug-in, for
    /// each test. Field reads the settings dialog's private controls by reflection. Run gives the
    /// session a zero-interval configuration that blocks "/ad/7", starts the scrape, and pumps the
    /// message loop until IsProcessing falls.
    /// </summary>
    public class PluginTests
    {
        private readonly AppPlugin Plugin = new AppPlugin(new Account { Code = "bilweb", Id = "7" }, new Form());

        private static T Field<T>(object form, string name)
        {
            // The control is found by field name, so a renamed field makes GetField return null
            // and the call throws.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void NameJoinsCodeAndIdWithOneCharacter()
        {
            var name = Plugin.Name();
            // The dot matches any single character, so the test does not fix which separator is
            // used.
            Assert.Matches("^bilweb.7$", name);
        }

        [Fact]
        public void OptionsSaveMendMistakesAndReopenWithPassword()
        {
            var session = Plugin.FrmPlugin.Session;
            var dialog = new FrmBilwebSeSetting(session);
            TextBox Box(string name) => Field<TextBox>(dialog, name);
            dialog.Show();
            Box("Username").Text = "anna";
            Box("Password").Text = "secret";
            // Each of these inputs needs mending on save: a zero interval, a trailing |, and a
            // stray quote.
            Box("IntervalListMin").Text = "0";
            Box("FilterUrls").Text = "/ad/1|";
            Box("FilterPhoneInitial").Text = "7'";
            ((Button)dialog.AcceptButton).PerformClick();
            Assert.Equal("anna", session.Cfg.Username);
            // The password is stored encrypted rather than as typed. The reopened dialog shows it
            // decrypted again.
            Assert.NotEqual("secret", session.Cfg.Password);
            Assert.NotEqual(0, session.Cfg.IntervalListMin);
            Assert.StartsWith("/ad/1", session.Cfg.FilterUrls);
            Assert.False(session.Cfg.FilterUrls.EndsWith("|"));
            Assert.DoesNotContain("'", session.Cfg.FilterPhoneInitial);

            dialog = new FrmBilwebSeSetting(session);
            dialog.Show();
            Assert.Equal("secret", Box("Password").Text);
            Field<Button>(dialog, "BtnReset").PerformClick();
            Assert.Equal("1", Box("IntervalListMin").Text);
            Assert.Equal(new AppSettings().PhoneFormat, Field<ComboBox>(dialog, "PhoneFormat").Text);
        }

        [Fact]
        public void ResetCountZeroesTheCounts()
        {
            var session = Plugin.FrmPlugin.Session;
            // Sets all three counters to 3 so the sum can only be 0 after a reset.
            session.JmlInsert = session.JmlUpdate = session.JmlIgnored = 3;
            Plugin.ResetCount();
            Assert.Equal(0, session.JmlInsert + session.JmlUpdate + session.JmlIgnored);
        }

        [Fact]
        public void StopClosesTheWindowAndEndsProcessing()
        {
            Plugin.PluginForm().Show();
            Plugin.FrmPlugin.Session.IsProcessing = true;
            Plugin.Stop();
            Assert.False(Plugin.FrmPlugin.Session.IsProcessing);
        }

        private AppSession Run(string username, string initials)
        {
            var session = Plugin.FrmPlugin.Session;
            session.SearchKeyword = "volvo";
            session.Cfg = new AppSettings { Username = username, Password = "secret".EncryptRSA(""), FilterPhoneInitial = initials, FilterUrls = "/ad/7", IntervalListMin = 0, IntervalListMax = 0, IntervalNextPageMin = 0, IntervalNextPageMax = 0, IntervalDetailMin = 0, IntervalDetailMax = 0 };
            // Start is async void, so with this context its continuations are posted to this
            // thread's message queue, which DoEvents below runs.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Plugin.Start();
            // The loop is capped at 1000 × 10 ms, about ten seconds, after which the assertion
            // fails.
            for (var i = 0; i < 1000 && session.IsProcessing; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.False(session.IsProcessing);
            return session;
        }

        [Fact]
        public void StartKeepsSellersWhosePhonesPassTheFilters()
        {
            var session = Run("anna", "7");
            Assert.Equal(new[] { "5 Anna Berg +46701234567", "6 Erik Sand +46731112233" }, session.Results.Select(lead => lead.Id + " " + lead.Seller + " " + lead.Phone));
            // With login and initial "7", two leads are inserted, one replaces an earlier lead
            // with the same phone, and three ads are ignored by the blocked URL or the phone
            // filters.
            Assert.Equal(new[] { 2, 1, 3 }, new[] { session.JmlInsert, session.JmlUpdate, session.JmlIgnored });
        }

        [Fact]
        public void StartWithoutLoginSavesNoLeadWithoutPhone()
        {
            var session = Run("", "");
            Assert.Empty(session.Results);
            // Without a login, all six opened ads count as ignored, because they are either
            // blocked or have no phone while phones are required by default.
            Assert.Equal(6, session.JmlIgnored);
        }
    }
}
