/*
 * The worker window: takes a keyword and a target limit, collects companies from the directory site
 * off the UI thread into the session's leads, and shows them with the counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp.Html.Parser;
using Newtonsoft.Json;
using Obsalin.Model;
using Obsalin.Shared.Application;

namespace Obsalin
{
    /// <summary>
    /// Start reads the inputs and hands Run to a pool thread. Run works on copies of the session's
    /// lists and publishes snapshots through Session.SetData, while a 500 ms UI timer polls the
    /// session and rebinds the grid only when LastUpdate has moved.
    /// </summary>
    public class FrmCariblistCom : Form
    {
        static readonly HttpClient Http = new HttpClient();
        static readonly Random Rnd = new Random();

        public readonly AppSession Session;
        readonly TextBox TxtKeyword = new TextBox { Width = 200 };
        readonly TextBox TxtTargetLimit = new TextBox { Width = 50 };
        readonly Label LblCount = new Label { Dock = DockStyle.Bottom };
        readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        readonly System.Windows.Forms.Timer Refresher = new System.Windows.Forms.Timer { Interval = 500 };
        /// <summary>
        /// LastUpdate of the list the grid is bound to; its default value differs from any session
        /// stamp, so the first tick binds.
        /// </summary>
        DateTime ShownUpdate;

        public FrmCariblistCom(Account account, dynamic frmMenu)
        {
            Session = new AppSession(account.Code, account.Name, new AppSettings());
            TxtTargetLimit.Text = Session.TargetLimit.ToString();
            var btnSettings = new Button { Text = "Settings" };
            // The dialog edits Session.Cfg in place, and Collect reads that same object, so saved
            // intervals and filters reach a running collection at its next read.
            btnSettings.Click += (s, e) => { using (var dialog = new FrmIndonetworkCoIdSetting(Session)) dialog.ShowDialog(this); };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(new Control[] { new Label { Text = "Keyword", Width = 60 }, TxtKeyword, new Label { Text = "Target limit", Width = 80 }, TxtTargetLimit, btnSettings });
            Controls.Add(Grid);
            Controls.Add(bar);
            Controls.Add(LblCount);
            Refresher.Tick += (s, e) => RefreshView();
            Refresher.Start();
            Disposed += (s, e) => Refresher.Dispose();
        }

        void RefreshView()
        {
            // Rebinding only on a new stamp keeps the grid from resetting every half second. The
            // counts line is rewritten on every tick because ResetCount changes the counters
            // without stamping LastUpdate.
            if (ShownUpdate != Session.LastUpdate)
            {
                ShownUpdate = Session.LastUpdate;
                Grid.DataSource = Session.Results;
            }
            LblCount.Text = $"Inserted {Session.JmlInsert}, updated {Session.JmlUpdate}, ignored {Session.JmlIgnored}" + (Session.IsProcessing ? ", running" : "");
        }

        public void ResetCount()
        {
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
        }

        public void Start()
        {
            // The flag is set on the UI thread before the task starts, so a second click while
            // running starts nothing.
            if (Session.IsProcessing) return;
            Session.SearchKeyword = TxtKeyword.Text;
            // Empty or non-numeric text throws here, before IsProcessing is set, so no run starts.
            Session.TargetLimit = Convert.ToInt32(TxtTargetLimit.Text);
            Session.IsProcessing = true;
            Task.Run(() => Run());
        }

        void Run()
        {
            // The copies keep the worker from adding to the list the grid is bound to.
            var results = new List<Lead>(Session.Results);
            var logs = new List<Log>(Session.Logs);
            try
            {
                Collect(results, logs);
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps the AggregateException that .Result throws, so the log
                // shows the HTTP or parse error itself. Leads gathered before the error are still
                // published below.
                logs.Add(new Log { Message = "Error: " + ex.GetBaseException().Message });
                App.Debug("FrmCariblistCom - Run " + ex.GetBaseException().Message, "Error");
            }
            Session.SetData(results, logs);
            // Cleared only after the final SetData, so when IsProcessing reads false the run's
            // data is already in the session.
            Session.IsProcessing = false;
        }

        void Collect(List<Lead> results, List<Log> logs)
        {
            // The default address is used only when INDONETWORK_URL is unset.
            var url = Environment.GetEnvironmentVariable("INDONETWORK_URL") ?? "https://www.indonetwork.co.id";
            var cfg = Session.Cfg;
            // One blocked fragment per line. Blank lines are dropped because Contains("") is true
            // for every address and would block everything.
            var filters = (cfg.FilterUrls ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int saved = 0;
            // Session.Page doubles as the loop counter, so the page being read stays visible in
            // the session.
            for (Session.Page = 1; ; Session.Page++)
            {
                if (Wait(cfg.IntervalListMin, cfg.IntervalListMax)) return;
                // .Result blocks this pool thread until the page arrives; a failed request throws
                // into Run's catch.
                var html = Http.GetStringAsync($"{url}/search?q={Uri.EscapeDataString(Session.SearchKeyword)}&page={Session.Page}").Result;
                Session.Targets = new HtmlParser().ParseDocument(html).QuerySelectorAll("a.lead")
                    .Select(a => new LeadTarget { Id = a.GetAttribute("data-id"), Name = a.TextContent, Url = a.GetAttribute("href") }).ToList();
                logs.Add(new Log { Message = $"Page {Session.Page}: {Session.Targets.Count} companies" });
                // An empty page is taken as the end of the results.
                if (Session.Targets.Count == 0) return;
                foreach (var target in Session.Targets)
                {
                    // This is a substring match: the fragment "/users/7" also blocks "/users/70".
                    // Ignored companies do not count toward the target limit.
                    if (filters.Any(f => target.Url.Contains(f)))
                    {
                        Session.JmlIgnored++;
                        logs.Add(new Log { Message = $"Ignored {target.Url}: blocked address" });
                        continue;
                    }
                    if (Wait(cfg.IntervalDetailMin, cfg.IntervalDetailMax)) return;
                    var user = JsonConvert.DeserializeObject<IndonetworkUser>(Http.GetStringAsync($"{url}/api/users/{target.Id}").Result).data;
                    if (cfg.IsSaveOnlyHasPhone && string.IsNullOrEmpty(user.phone))
                    {
                        Session.JmlIgnored++;
                        logs.Add(new Log { Message = $"Ignored {user.name}: no phone" });
                        continue;
                    }
                    var lead = new Lead { Id = target.Id, Name = user.name, Phone = user.phone, Url = target.Url };
                    // For example, with ListIds ["7", "9"], target "9" gives 1 and replaces
                    // results[1], keeping the order. An unknown id is appended to both lists.
                    int known = Session.ListIds.IndexOf(target.Id);
                    if (known >= 0)
                    {
                        results[known] = lead;
                        Session.JmlUpdate++;
                        logs.Add(new Log { Message = $"Updated {user.name}" });
                    }
                    else
                    {
                        Session.ListIds.Add(target.Id);
                        results.Add(lead);
                        Session.JmlInsert++;
                        logs.Add(new Log { Message = $"Inserted {user.name}" });
                    }
                    // Publishing copies after every lead lets the grid show progress during the
                    // run.
                    Session.SetData(new List<Lead>(results), new List<Log>(logs));
                    // Inserts and updates both count. With a limit of 10, the run stops at the
                    // tenth saved lead, even in the middle of a page. A limit of 0 or below still
                    // saves one.
                    if (++saved >= Session.TargetLimit) return;
                }
                if (Wait(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax)) return;
            }
        }

        // Waits a random whole number of seconds; true when the window was closed meanwhile.
        bool Wait(int min, int max)
        {
            // Rnd.Next excludes its upper bound, hence max + 1: (2, 5) sleeps 2, 3, 4 or 5
            // seconds. A min greater than max + 1 throws, ending the run through Run's catch.
            // Closing the window is noticed only when the sleep ends.
            Thread.Sleep(Rnd.Next(min, max + 1) * 1000);
            return IsDisposed;
        }
    }
}
