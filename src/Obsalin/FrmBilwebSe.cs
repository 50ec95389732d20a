/*
 * The working window of one account: the search keyword, the options, the leads found and their
 * counts. Start searches the site for the keyword and keeps each ad's seller as a lead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp.Html.Parser;
using Z.ExtensionMethods;

namespace Obsalin
{
    /// <summary>
    /// Runs one account's scrape of the site's search results into Session and shows what it finds.
    /// The constructor builds the session with default settings and binds the keyword box and the
    /// Options dialog to it. Start reads search pages, opens each unseen ad, turns its phone into a
    /// lead, and updates Results and the three counters. Clearing Session.IsProcessing, as closing
    /// the window does, ends the loop at its next check. ShowData redraws the grid and counts after
    /// each lead and at the end.
    /// </summary>
    public class FrmBilwebSe : Form
    {
        public AppSession Session;
        private readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly Label LblCount = new Label { Dock = DockStyle.Bottom };
        /// <summary>
        /// One client serves the whole window, so a cookie set by the login post goes with the
        /// later page requests. Relative paths resolve against BaseUrl.
        /// </summary>
        private readonly HttpClient Http = new HttpClient { BaseAddress = new Uri(AppSettings.BaseUrl) };
        private static readonly Random Random = new Random();

        public FrmBilwebSe(Account account, dynamic frmMenu)
        {
            // The session starts on a new AppSettings, so defaults apply until the Options dialog
            // changes Session.Cfg.
            Session = new AppSession(account.Code, account.Id, new AppSettings());
            var keyword = new TextBox { Dock = DockStyle.Top };
            keyword.TextChanged += (s, e) => Session.SearchKeyword = keyword.Text;
            var options = new Button { Dock = DockStyle.Top, Text = CT.Current.Options };
            options.Click += (s, e) => new FrmBilwebSeSetting(Session).ShowDialog();
            Controls.AddRange(new Control[] { Grid, options, keyword, new Label { Dock = DockStyle.Top, Text = "Search keyword" }, LblCount });
            // A running Start sees this at its next check and stops.
            FormClosed += (s, e) => Session.IsProcessing = false;
            ShowData();
        }

        /// <summary>
        /// Reads list pages from Session.Page on until the target limit, a page with no new ad, or Stop.
        /// </summary>
        public async void Start()
        {
            Session.IsProcessing = true;
            try
            {
                var cfg = Session.Cfg;
                var parser = new HtmlParser();
                // Takes the dialing prefix from the format: "Sverige (+46)" gives "+46", and a
                // format without parentheses gives "".
                var prefix = StringHelper.GetBetween(cfg.PhoneFormat, "(", ")");
                // "7;8" gives ["7","8"]. An empty setting gives no initials, which turns the
                // initial filter off.
                var initials = cfg.FilterPhoneInitial.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var blockedUrls = cfg.FilterUrls.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (!string.IsNullOrEmpty(cfg.Username))
                    await Http.PostAsync("/login", new FormUrlEncodedContent(new Dictionary<string, string> { { "username", cfg.Username }, { "password", cfg.Password.DecryptRSA("") } }));
                var firstPage = Session.Page;
                // Session.Page advances after each page that is read, so a later Start continues
                // from where this run ended.
                for (var hasNew = true; hasNew && Session.IsProcessing && Session.Results.Count < Session.TargetLimit; Session.Page++)
                {
                    // Skips the wait before the first page of a run.
                    if (Session.Page > firstPage && !await Wait(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax)) break;
                    var list = parser.ParseDocument(await Http.GetStringAsync("/search?q=" + Uri.EscapeDataString(Session.SearchKeyword) + "&page=" + Session.Page));
                    // Stays false only if every link on the page is already in ListIds, which ends
                    // the loop.
                    hasNew = false;
                    foreach (var link in list.QuerySelectorAll("a.ad"))
                    {
                        // The Id is the last path segment, so "/ad/5" gives "5".
                        var target = new LeadTarget { Id = link.GetAttribute("href").Split('/').Last(), Url = new Uri(Http.BaseAddress, link.GetAttribute("href")).ToString() };
                        if (Session.ListIds.Contains(target.Id)) continue;
                        if (!Session.IsProcessing || Session.Results.Count >= Session.TargetLimit) break;
                        hasNew = true;
                        // Blocked ads are still marked as seen, so later pages do not count them
                        // again.
                        Session.ListIds.Add(target.Id);
                        Session.Targets.Add(target);
                        // This is a substring test, so "/ad/7" also blocks "/ad/70".
                        if (blockedUrls.Any(url => target.Url.Contains(url)))
                        {
                            Session.JmlIgnored++;
                            continue;
                        }
                        if (!await Wait(cfg.IntervalDetailMin, cfg.IntervalDetailMax)) break;
                        var ad = parser.ParseDocument(await Http.GetStringAsync(target.Url));
                        // Keeps only the digits of the phone text, so "070-123 45 67" becomes
                        // "0701234567". A missing .phone element gives "".
                        var digits = new string((ad.QuerySelector(".phone")?.TextContent ?? "").Where(char.IsDigit).ToArray());
                        // A leading 0 is replaced by the prefix: "0701234567" with "+46" gives
                        // "+46701234567". Other numbers get a plus, so "4612" gives "+4612".
                        var phone = digits == "" ? "" : digits[0] == '0' ? prefix + digits.Substring(1) : "+" + digits;
                        var lead = new Lead { Id = target.Id, Url = target.Url, Seller = ad.QuerySelector(".seller")?.TextContent, Phone = phone };
                        // An empty phone never matches an existing lead.
                        var same = Session.Results.FindIndex(r => phone != "" && r.Phone == phone);
                        // && binds tighter than ||. An ad is ignored when it has no phone and
                        // phones are required, or when initials are set and the phone does not
                        // start with prefix plus an initial. With "7", "+46701234567" passes and
                        // "+46812345" is ignored.
                        if (cfg.IsSaveOnlyHasPhone && phone == "" || initials.Length > 0 && !initials.Any(initial => phone.StartsWith(prefix + initial)))
                            Session.JmlIgnored++;
                        else if (same >= 0)
                        {
                            // Replaces the earlier lead that has the same phone, keeping its place
                            // in the list.
                            Session.Results[same] = lead;
                            Session.JmlUpdate++;
                        }
                        else
                        {
                            Session.Results.Add(lead);
                            Session.JmlInsert++;
                        }
                        // Every opened ad is logged, including ignored ones.
                        Session.Logs.Add(new Log { Time = DateTime.Now, Message = target.Url + " " + lead.Seller + " " + phone });
                        ShowData();
                        if (!await Wait(cfg.IntervalListMin, cfg.IntervalListMax)) break;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure ends the run. Only the message is written to the console.
                App.Debug(exception.Message, "Error");
            }
            // Cleared on every way out of the run, so anyone polling IsProcessing sees the end.
            Session.IsProcessing = false;
            ShowData();
        }

        private async Task<bool> Wait(int min, int max)
        {
            // Next's upper bound is exclusive, so the +1 makes max reachable. A range of 1..5
            // waits 1 to 5 whole seconds, and 0..0 waits none.
            await Task.Delay(Random.Next(min, max + 1) * 1000);
            return Session.IsProcessing;
        }

        public void ResetCount()
        {
            Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;
            ShowData();
        }

        private void ShowData()
        {
            // Hands the grid a fresh copy, so it rebinds to the current rows.
            Grid.DataSource = Session.Results.ToList();
            LblCount.Text = $"Insert: {Session.JmlInsert}  Update: {Session.JmlUpdate}  Ignored: {Session.JmlIgnored}";
        }
    }
}
