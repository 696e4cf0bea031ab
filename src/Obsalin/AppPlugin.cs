/*
 * Represents one account to the host: the constructor builds the worker window and a template
 * window around the same menu object, and other calls pass through to the worker window or return
 * the template.
 */
using System.Threading.Tasks;
using Obsalin;
using Obsalin.Model;
using Sunny.UI;

namespace Obsalin
{
    public class AppPlugin : IPlugin2
    {
        public AppPlugin(Account account, dynamic frmMenu)
        {
            this.Account = account;
            this.FrmPlugin = new FrmCariblistCom(account, frmMenu);
            // The template window is given the worker window, so FrmPlugin must be created first.
            this.FrmTemplate = new FrmTemplate(account, frmMenu, this.FrmPlugin);
        }

        public string Name()
        {
            // The separator between code and id comes from Module1.SERT at run time.
            return this.Account.Code + Module1.SERT("妞", 173627827) + this.Account.Id;
        }

        public FrmTemplate PluginForm()
        {
            return this.FrmTemplate;
        }

        public void Stop()
        {
            this.FrmPlugin.Close();
        }

        public void ResetCount()
        {
            this.FrmPlugin.ResetCount();
        }

        public async Task Start()
        {
            this.FrmPlugin.Start();
        }

        public readonly Account Account;

        public readonly FrmCariblistCom FrmPlugin;

        public readonly FrmTemplate FrmTemplate;
    }
}
