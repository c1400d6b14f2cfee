/*
 * Drives AppPlugin end to end against the site named by YALWACN_URL, with every wait set to zero.
 * NewPlugin sets the keyword and limit, and Run applies settings, blocks on Start and returns the
 * shared session for assertions. The expected ids, names and phones depend on what that site
 * serves for each keyword.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin;
using Xunit;

// The tests share the environment's YALWACN_URL and WinForms' one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PluginTests
{
    static AppSession Run(AppPlugin plugin, Action<AppSettings> set = null)
    {
        var cfg = plugin.FrmPlugin.Session.Cfg;
        // Wait then sleeps Rnd.Next(0, 1) = 0 seconds.
        cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
        set?.Invoke(cfg);
        // Blocks until the scrape ends, so the session no longer changes while it is checked.
        plugin.Start().Wait();
        return plugin.FrmPlugin.Session;
    }

    static AppPlugin NewPlugin(string keyword, int targetLimit = 100)
    {
        var plugin = new AppPlugin(new Account { Code = "YalwaCn", Id = 1 }, null);
        plugin.FrmPlugin.Session.SearchKeyword = keyword;
        plugin.FrmPlugin.Session.TargetLimit = targetLimit;
        return plugin;
    }

    [Fact]
    public void StartSavesLeadsUpToTargetLimitAndContinuesAfterResetCount()
    {
        var plugin = NewPlugin("restaurant", 3);
        var session = Run(plugin);
        // A listing with no number is still saved, with Phone "".
        Assert.Equal(new[] { "919845012345", "919830011223", "" }, session.Results.Select(r => r.Phone));

        plugin.ResetCount();
        // The same plug-in: page 1 is read again because the first run stopped partway through it,
        // and ListIds skips the listings already handled.
        Run(plugin);
        Assert.Equal(new[] { "r1", "r2", "r3", "r4", "r5", "r6" }, session.Results.Select(r => r.Id));
        Assert.Equal(("Green Leaf Cafe", "919822033445"), (session.Results[5].Name, session.Results[5].Phone));
        // Page is 1 because the limit was reached at page 1's last listing, so the foreach ended
        // and Session.Page = n ran.
        Assert.Equal((3, 1), (session.JmlInsert, session.Page));
    }

    [Fact]
    public void EachFilterCountsTheListingsItExcludesAsIgnored()
    {
        // A fresh plug-in for each check, so the counters and ListIds start empty.
        void Check(Action<AppSettings> set, string[] saved, int ignored)
        {
            var session = Run(NewPlugin("dentist"), set);
            Assert.Equal(saved, session.Results.Select(r => r.Id));
            Assert.Equal(ignored, session.JmlIgnored);
        }

        Check(c => c.IsSaveOnlyHasPhone = true, new[] { "d1", "d3", "d4" }, 1);
        Check(c => c.FilterPhoneInitial = "98,99", new[] { "d1", "d3" }, 2);
        // "/nothing" matches no URL, so only d3 is dropped, and the blocked listing counts as
        // ignored.
        Check(c => c.FilterUrls = "/biz/d3\r\n/nothing", new[] { "d1", "d2", "d4" }, 1);
    }

    [Fact]
    public void StartSavesNothingAfterStopOrWhenTheSiteIsUnreachable()
    {
        var stopped = NewPlugin("restaurant");
        stopped.Stop();
        Assert.Empty(Run(stopped).Results);

        string site = Environment.GetEnvironmentVariable("YALWACN_URL");
        // Port 1 on loopback refuses the connection, so the first list download throws and Start's
        // catch writes the only log entry.
        Environment.SetEnvironmentVariable("YALWACN_URL", "http://127.0.0.1:1");
        try
        {
            var session = Run(NewPlugin("restaurant"));
            Assert.Empty(session.Results);
            Assert.StartsWith("Error", session.Logs.Single().Message);
        }
        finally
        {
            // Restored even when an assertion fails, because the tests share this variable.
            Environment.SetEnvironmentVariable("YALWACN_URL", site);
        }
    }

    [Fact]
    public void HostLoadsThePluginAndItsFormSetsTheKeyword()
    {
        IPlugin2 plugin = new AppPlugin(new Account { Code = "YalwaCn", Id = 1 }, new Form());
        Assert.Equal("YalwaCn-1", plugin.Name());

        using var form = plugin.PluginForm();
        form.Show();
        // Reaches the keyword box through the single top Panel; setting Text raises TextChanged,
        // which writes the session.
        form.Controls.OfType<Panel>().Single().Controls.OfType<TextBox>().Single().Text = "dentist";
        Assert.Equal("dentist", ((AppPlugin)plugin).FrmPlugin.Session.SearchKeyword);
    }
}
