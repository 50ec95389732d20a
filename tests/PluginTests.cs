/*
 * Tests of the plug-in as the host joins it: its name, the settings dialog, reset count and stop.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin
{
    public class PluginTests
    {
        private readonly AppPlugin Plugin = new AppPlugin(new Account { Code = "bilweb", Id = "7" }, new Form());

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void NameJoinsCodeAndIdWithOneCharacter()
        {
            var name = Plugin.Name();
            Assert.Equal("bilweb".Length + 1 + "7".Length, name.Length);
            Assert.StartsWith("bilweb", name);
            Assert.EndsWith("7", name);
        }

        [Fact]
        public void OptionsSaveMendMistakesAndReopenWithPassword()
        {
            var session = Plugin.FrmPlugin.Session;
            var dialog = new FrmBilwebSeSetting(session);
            dialog.Show();
            Assert.Equal(CT.Current.Password, Field<Label>(dialog, "LblPassword").Text);
            Field<TextBox>(dialog, "Username").Text = "anna";
            Field<TextBox>(dialog, "Password").Text = "secret";
            Field<TextBox>(dialog, "IntervalListMin").Text = "0";
            Field<TextBox>(dialog, "FilterUrls").Text = "/ad/1|/ad/2|";
            Field<TextBox>(dialog, "FilterPhoneInitial").Text = "7'";
            Assert.EndsWith(CT.Current.PhoneInitial, Field<Label>(dialog, "FilterPhoneInitialInfo").Text);
            ((Button)dialog.AcceptButton).PerformClick();
            var cfg = session.Cfg;
            Assert.Equal("anna", cfg.Username);
            Assert.NotEqual("secret", cfg.Password);
            Assert.NotEqual(0, cfg.IntervalListMin);
            Assert.StartsWith("/ad/1|/ad/2", cfg.FilterUrls);
            Assert.False(cfg.FilterUrls.EndsWith("|"));
            Assert.StartsWith("7", cfg.FilterPhoneInitial);
            Assert.DoesNotContain("'", cfg.FilterPhoneInitial);
            dialog.Close();

            dialog = new FrmBilwebSeSetting(session);
            dialog.Show();
            Assert.Equal("secret", Field<TextBox>(dialog, "Password").Text);
            Field<Button>(dialog, "BtnReset").PerformClick();
            Assert.Equal("", Field<TextBox>(dialog, "Password").Text);
            Assert.Equal("1", Field<TextBox>(dialog, "IntervalListMin").Text);
            Assert.Equal(new AppSettings().PhoneFormat, Field<ComboBox>(dialog, "PhoneFormat").Text);
            dialog.Close();
        }

        [Fact]
        public void ResetCountZeroesTheCounts()
        {
            var session = Plugin.FrmPlugin.Session;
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
            Assert.True(Plugin.FrmPlugin.IsDisposed);
        }
    }
}
