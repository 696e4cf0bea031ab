// Stand-in for the host program's plug-in interface, its template window and its account model.
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public interface IPlugin2
    {
        string Name();
        FrmTemplate PluginForm();
        Task Start();
        void Stop();
        void ResetCount();
    }

    // The host's frame around a plug-in: shows the plug-in's window inside it.
    public class FrmTemplate : Form
    {
        public FrmTemplate(Model.Account account, dynamic frmMenu, Form pluginForm)
        {
            Text = account.Name;
            Width = 800;
            Height = 500;
            pluginForm.TopLevel = false;
            pluginForm.FormBorderStyle = FormBorderStyle.None;
            pluginForm.Dock = DockStyle.Fill;
            pluginForm.Visible = true;
            Controls.Add(pluginForm);
        }
    }
}

namespace Obsalin.Model
{
    public class Account
    {
        public string Code { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
