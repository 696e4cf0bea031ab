// A short example host: its menu window creates the plug-in for one account and shows its window.
using System;
using System.Windows.Forms;
using Obsalin;
using Obsalin.Model;

static class Program
{
    [STAThread]
    static void Main()
    {
        var menu = new Form { Width = 420, Height = 90 };
        // The plug-in gets the menu as its host window.
        var plugin = new AppPlugin(new Account { Code = "IDN", Id = 1, Name = "Indonetwork" }, menu);
        menu.Text = plugin.Name();
        var bar = new FlowLayoutPanel { Dock = DockStyle.Fill };
        foreach (var (text, action) in new (string, Action)[] { ("Start", () => plugin.Start()), ("Reset count", plugin.ResetCount), ("Stop", plugin.Stop) })
        {
            var button = new Button { Text = text };
            // The foreach variable is fresh on each pass, so every button runs its own action.
            button.Click += (s, e) => action();
            bar.Controls.Add(button);
        }
        menu.Controls.Add(bar);
        // Shown fires only the first time the menu appears, so the plug-in's window opens once,
        // after it.
        menu.Shown += (s, e) => plugin.PluginForm().Show();
        Application.Run(menu);
    }
}
