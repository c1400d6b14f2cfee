// The window the host shows for one account: the search keyword, the options and the leads found.
using System.Linq;
using System.Windows.Forms;
namespace Obsalin;

public class FrmTemplate : Form
{
    readonly FrmYalwaCn FrmPlugin;
    readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
    readonly Label Status = new Label { Dock = DockStyle.Bottom, Height = 24 };
    /// <summary>
    /// Refreshes the grid and status line once a second, and only while the form is visible, since
    /// VisibleChanged turns it on and off.
    /// </summary>
    readonly Timer Timer = new Timer { Interval = 1000 };

    public FrmTemplate(Account account, dynamic frmMenu, FrmYalwaCn frmPlugin)
    {
        FrmPlugin = frmPlugin;
        Text = $"{account.Code}-{account.Id}";
        Owner = frmMenu;
        Width = 800;

        var keyword = new TextBox { Width = 300 };
        // Each keystroke writes straight into the shared session, so a Start that is already
        // running uses the new keyword from its next page request on.
        keyword.TextChanged += (s, e) => FrmPlugin.Session.SearchKeyword = keyword.Text;
        var options = new Button { Text = "Options", Left = 310 };
        options.Click += (s, e) =>
        {
            // The dialog edits this same session object; the using block disposes the dialog once
            // ShowDialog returns.
            using (var settings = new FrmYalwaCnSetting(FrmPlugin.Session)) settings.ShowDialog(this);
        };
        var top = new Panel { Dock = DockStyle.Top, Height = 28 };
        top.Controls.AddRange(new Control[] { keyword, options });
        // Grid is added first so it is docked last and fills whatever space the top panel and
        // Status leave.
        Controls.AddRange(new Control[] { Grid, top, Status });

        Timer.Tick += (s, e) => RefreshResults();
        VisibleChanged += (s, e) => Timer.Enabled = Visible;
    }

    void RefreshResults()
    {
        var session = FrmPlugin.Session;
        // In Start, results are only ever appended, so an equal count means there is nothing new
        // and the grid is not rebuilt on that tick.
        if (Grid.RowCount != session.Results.Count)
            Grid.DataSource = session.Results.Select(r => new { r.Name, r.Phone, r.Address, r.Url }).ToList();
        // Shows the counters and the newest log message; ?. leaves the tail empty while there are
        // no logs.
        Status.Text = $"Saved {session.JmlInsert}, ignored {session.JmlIgnored}. {session.Logs.LastOrDefault()?.Message}";
    }
}
