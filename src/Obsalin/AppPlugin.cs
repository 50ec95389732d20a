/*
 * Holds one account for the host, with the working window and the template form built around that
 * window. Name joins the account's code and id, and the other calls pass start, stop and reset to
 * the window.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public class AppPlugin : IPlugin2
    {
        public readonly Account Account;
        public readonly FrmBilwebSe FrmPlugin;
        public readonly FrmTemplate FrmTemplate;

        public AppPlugin(Account account, dynamic frmMenu)
        {
            Account = account;
            FrmPlugin = new FrmBilwebSe(account, frmMenu);
            // The template form takes the working window built on the line before, so the window
            // must exist first.
            FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
        }

        public string Name()
        {
            // The separator between code and id is made by SERT each time this runs.
            return Account.Code + Module1.SERT("⑼", 727327825) + Account.Id;
        }

        public FrmTemplate PluginForm()
        {
            return FrmTemplate;
        }

        public void Stop()
        {
            FrmPlugin.Close();
        }

        public void ResetCount()
        {
            FrmPlugin.ResetCount();
        }

        /// <summary>
        /// Nothing is awaited, so FrmPlugin.Start runs at once and the task returned is already
        /// complete.
        /// </summary>
        public async Task Start()
        {
            FrmPlugin.Start();
        }
    }
}
