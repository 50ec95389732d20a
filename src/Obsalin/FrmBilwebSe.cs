/*
 * The working window of one account: the search keyword, the options, the leads found and their
 * counts.
 */
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public class FrmBilwebSe : Form
    {
        public AppSession Session;
        private readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly Label LblCount = new Label { Dock = DockStyle.Bottom };

        public FrmBilwebSe(Account account, dynamic frmMenu)
        {
            Session = new AppSession(account.Code, account.Id, new AppSettings());
            var keyword = new TextBox { Dock = DockStyle.Top };
            keyword.TextChanged += (s, e) => Session.SearchKeyword = keyword.Text;
            var options = new Button { Dock = DockStyle.Top, Text = CT.Current.Options };
            options.Click += (s, e) => new FrmBilwebSeSetting(Session).ShowDialog();
            Controls.AddRange(new Control[] { Grid, options, keyword, new Label { Dock = DockStyle.Top, Text = "Search keyword" }, LblCount });
            FormClosed += (s, e) => Session.IsProcessing = false;
            ShowData();
        }

        public async void Start()
        {
        }

        public void ResetCount()
        {
            Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;
            ShowData();
        }

        private void ShowData()
        {
            Grid.DataSource = Session.Results.ToList();
            LblCount.Text = $"Insert: {Session.JmlInsert}  Update: {Session.JmlUpdate}  Ignored: {Session.JmlIgnored}";
        }
    }
}
