/*
 * Stands in for the host: its main window is the host's menu. It loads the plug-in for one account
 * and calls it as the host does.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin;

static class Program
{
    [STAThread]
    static void Main()
    {
        var menu = new Form { Width = 320, Height = 80 };
        IPlugin2 plugin = new AppPlugin(new Account { Code = "YalwaCn", Id = 1 }, menu);
        menu.Text = plugin.Name();

        var start = new Button { Text = "Start" };
        start.Click += (s, e) => Task.Run(() => plugin.Start());
        var stop = new Button { Text = "Stop" };
        stop.Click += (s, e) => plugin.Stop();
        var reset = new Button { Text = "Reset count" };
        reset.Click += (s, e) => plugin.ResetCount();
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill };
        buttons.Controls.AddRange(new Control[] { start, stop, reset });
        menu.Controls.Add(buttons);

        menu.Shown += (s, e) => plugin.PluginForm().Show();
        Application.Run(menu);
    }
}
