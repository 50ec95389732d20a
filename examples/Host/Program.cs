/*
 * The host's part and no more: a menu form with Start, Reset count and Stop, and the plug-in of
 * one account shown inside it.
 */
using System.Windows.Forms;

namespace Obsalin
{
    public static class Program
    {
        public static void Main()
        {
            var menu = new Form { Text = "Host", Width = 800, Height = 600 };
            var plugin = new AppPlugin(new Account { Code = "bilweb", Id = "1" }, menu);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 35 };
            var start = new Button { Text = "Start" };
            start.Click += (s, e) => plugin.Start();
            var reset = new Button { Text = "Reset count" };
            reset.Click += (s, e) => plugin.ResetCount();
            var stop = new Button { Text = "Stop" };
            stop.Click += (s, e) => plugin.Stop();
            bar.Controls.AddRange(new Control[] { start, reset, stop });
            var form = plugin.PluginForm();
            form.TopLevel = false;
            form.Dock = DockStyle.Fill;
            menu.Controls.Add(form);
            menu.Controls.Add(bar);
            form.Show();
            Application.Run(menu);
        }
    }
}
