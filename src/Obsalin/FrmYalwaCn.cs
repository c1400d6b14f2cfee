// The working form of one account: searches the directory site and keeps listings as leads.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
namespace Obsalin;

public class FrmYalwaCn : Form
{
    /// <summary>
    /// The one session shared with FrmTemplate, the settings dialog and the tests; Start updates it
    /// while the forms read it on their timer.
    /// </summary>
    public AppSession Session;

    readonly Random Rnd = new Random();

    public FrmYalwaCn(Account account, dynamic frmMenu)
    {
        Session = new AppSession(account.Code, account.Id.ToString(), new AppSettings());
    }

    /// <summary>
    /// Reads the search's pages from the one after Session.Page on, until a page has no listings,
    /// TargetLimit leads are saved since the last ResetCount, or Stop has closed this form.
    /// </summary>
    public void Start()
    {
        var cfg = Session.Cfg;
        // When the environment variable is set, it replaces the default site; the tests point it
        // at an unreachable address.
        string site = Environment.GetEnvironmentVariable("YALWACN_URL") ?? "https://www.yalwa.cn";
        string[] filterUrls = cfg.FilterUrls.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        string[] initials = cfg.FilterPhoneInitial.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        // The prefix is the part of PhoneFormat before its first '#', e.g. "91########" gives
        // "91"; a format with no '#' yields the whole string.
        string prefix = cfg.PhoneFormat.Split('#')[0];
        Session.IsProcessing = true;
        try
        {
            using var web = new WebClient { Encoding = Encoding.UTF8 };
            // Resumes after the last fully read page; a page cut short by the limit is read again
            // on the next Start, and ListIds skips the listings already handled.
            int first = Session.Page + 1;
            for (int n = first; !IsDisposed && Session.JmlInsert < Session.TargetLimit; n++)
            {
                // There is no pause before the first page, only between pages.
                if (n > first) Wait(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax);
                string list = web.DownloadString($"{site}/search?q={Uri.EscapeDataString(Session.SearchKeyword)}&page={n}");
                var ids = Regex.Matches(list, "href=\"/biz/([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                if (ids.Count == 0) break;
                // Ids seen on earlier pages or in earlier runs are dropped here; ListIds also
                // grows for ignored listings, so each listing is judged once.
                Session.Targets = ids.Where(id => !Session.ListIds.Contains(id))
                    .Select(id => new LeadTarget { Id = id, Url = $"{site}/biz/{id}" }).ToList();
                Wait(cfg.IntervalListMin, cfg.IntervalListMax);

                foreach (var target in Session.Targets)
                {
                    // Checked before every detail request, so disposal or the limit takes effect
                    // within one listing; returning here skips Session.Page = n.
                    if (IsDisposed || Session.JmlInsert >= Session.TargetLimit) return;
                    Session.ListIds.Add(target.Id);
                    // The block test is a plain substring test on the URL, e.g. "/biz/d3" matches
                    // ".../biz/d3", and the blocked page is never downloaded.
                    if (filterUrls.Any(f => target.Url.Contains(f)))
                    {
                        Session.JmlIgnored++;
                        AddLog("Ignored " + target.Url);
                        continue;
                    }

                    Wait(cfg.IntervalDetailMin, cfg.IntervalDetailMax);
                    string page = web.DownloadString(target.Url);
                    var lead = new Lead
                    {
                        Id = target.Id,
                        Name = WebUtility.HtmlDecode(page.GetBetween("<h1>", "</h1>")),
                        Address = WebUtility.HtmlDecode(page.GetBetween("<p class=\"address\">", "</p>")),
                        Url = target.Url
                    };
                    // A page without an <h1> ends the whole run through the catch below.
                    if (lead.Name == "") throw new Exception("Unexpected page " + target.Url);

                    // Example: "tel:+91 98450-12345" gives the digits 919845012345, the prefix is
                    // cut to leave 9845012345, and Phone becomes "919845012345"; "098450 12345"
                    // also ends as "919845012345".
                    string own = Regex.Replace(page.GetBetween("href=\"tel:", "\""), "[^0-9]", "");
                    if (prefix != "" && own.StartsWith(prefix)) own = own.Substring(prefix.Length);
                    own = own.TrimStart('0');
                    lead.Phone = own == "" ? "" : prefix + own;

                    // Initials are compared with the number after the prefix; an empty number
                    // fails any non-empty initials list, so it is ignored even with
                    // IsSaveOnlyHasPhone off.
                    if ((own == "" && cfg.IsSaveOnlyHasPhone) || (initials.Length > 0 && !initials.Any(i => own.StartsWith(i.Trim()))))
                    {
                        Session.JmlIgnored++;
                        AddLog($"Ignored {lead.Name} {lead.Phone}");
                        continue;
                    }
                    Session.Results.Add(lead);
                    Session.JmlInsert++;
                    AddLog($"Saved {lead.Name} {lead.Phone}");
                }
                // Set only after every listing on the page has been handled.
                Session.Page = n;
            }
        }
        catch (Exception ex)
        {
            // Any failure, network errors included, ends the run with one log entry and is not
            // rethrown.
            AddLog("Error: " + ex.Message);
            App.Debug($"Start, {ex.Message}", "ERR");
        }
        finally
        {
            // Runs on every exit, including the early return inside the loop.
            Session.IsProcessing = false;
        }
    }

    /// <summary>
    /// Clears only the counters; Results, ListIds and Page are kept, so the next Start continues
    /// where the last one stopped.
    /// </summary>
    public void ResetCount()
    {
        Session.JmlInsert = 0;
        Session.JmlUpdate = 0;
        Session.JmlIgnored = 0;
    }

    void Wait(int min, int max)
    {
        // Random.Next excludes its upper bound, so max + 1 makes max reachable; e.g. 2 and 5 sleep
        // 2 to 5 whole seconds, and 0 and 0 do not sleep at all; min above max + 1 throws.
        Thread.Sleep(Rnd.Next(min, max + 1) * 1000);
    }

    void AddLog(string message)
    {
        // Appended with local time; FrmTemplate shows only the newest entry.
        Session.Logs.Add(new Log { Time = DateTime.Now, Message = message });
    }
}
