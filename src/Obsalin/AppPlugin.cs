/*
 * Wraps one account for the host: the constructor builds the working form and a template form tied
 * to it, and the host's start, stop and reset calls all go to the working form.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public class AppPlugin : IPlugin2
    {
        public readonly Account Account;
        public readonly FrmYalwaCn FrmPlugin;
        public readonly FrmTemplate FrmTemplate;

        public AppPlugin(Account account, dynamic frmMenu)
        {
            Account = account;
            FrmPlugin = new FrmYalwaCn(account, frmMenu);
            // The template form takes the working form, so that form must be built first.
            FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
        }

        public string Name()
        {
            return Account.Code + Module1.XorString("䴈", 614354213) + Account.Id;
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
        /// With no await inside, this runs synchronously and completes once FrmPlugin.Start
        /// returns.
        /// </summary>
        public async Task Start()
        {
            FrmPlugin.Start();
        }
    }
}
