/*
 * Builds AppPlugin instances and the FrmIndonetworkCoIdSetting dialog directly, then reads and
 * writes their private controls by field name through Ui. The tests cover plugin naming, counter
 * reset and Stop, and how the settings dialog moves values between the session's Cfg and its
 * controls. Capture records Trace output so a test can see that an invalid entry was reported.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Obsalin;
using Obsalin.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Ui
{
    /// <summary>
    /// Every test plugin has code "IDN" and id 7, which the Name test relies on.
    /// </summary>
    public static AppPlugin NewPlugin() => new AppPlugin(new Account { Code = "IDN", Id = 7, Name = "Indonetwork" }, new Form());

    /// <summary>
    /// Finds a private instance field by exact name; a wrong name makes GetField return null, and
    /// the GetValue call then throws.
    /// </summary>
    public static T Get<T>(object form, string field) =>
        (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    /// <summary>
    /// Writing Text behaves like a user edit, so any change handlers on the control run.
    /// </summary>
    public static void Set(object form, string field, string text) => Get<Control>(form, field).Text = text;

    public static string Text(object form, string field) => Get<Control>(form, field).Text;
}

class Capture : TraceListener
{
    public readonly List<string> Lines = new List<string>();
    public override void Write(string message) => Lines.Add(message);
    public override void WriteLine(string message) => Lines.Add(message);
}

public class PluginTests
{
    [Fact]
    public void NameJoinsCodeAndIdWithTheSeparator()
    {
        var name = Ui.NewPlugin().Name();
        Assert.StartsWith("IDN", name);
        Assert.EndsWith("7", name);
        // "IDN" plus "7" is four characters, so length 5 leaves exactly one character for the
        // separator.
        Assert.Equal(5, name.Length);
    }

    [Fact]
    public void ResetCountSetsTheCountsToZero()
    {
        var plugin = Ui.NewPlugin();
        var session = plugin.FrmPlugin.Session;
        session.JmlInsert = 3;
        session.JmlUpdate = 2;
        session.JmlIgnored = 1;
        plugin.ResetCount();
        Assert.Equal(new[] { 0, 0, 0 }, new[] { session.JmlInsert, session.JmlUpdate, session.JmlIgnored });
    }

    [Fact]
    public void StopDisposesTheWorkerWindow()
    {
        var plugin = Ui.NewPlugin();
        plugin.Stop();
        Assert.True(plugin.FrmPlugin.IsDisposed);
    }
}

public class SettingsTests
{
    static FrmIndonetworkCoIdSetting Open(AppSession session)
    {
        var dialog = new FrmIndonetworkCoIdSetting(session);
        // Showing the dialog raises its Load event, so the tests see the controls as loaded from
        // Cfg.
        dialog.Show();
        return dialog;
    }

    [Fact]
    public void LoadShowsCfgAndPhoneInitialsRefreshThePreview()
    {
        var session = Ui.NewPlugin().FrmPlugin.Session;
        session.Cfg.Username = "bob";
        session.Cfg.IsSaveOnlyHasPhone = true;
        session.Cfg.IntervalDetailMax = 9;
        session.Cfg.FilterUrls = "/users/1";
        using (var dialog = Open(session))
        {
            Assert.Equal("bob", Ui.Text(dialog, "Username"));
            Assert.True(Ui.Get<CheckBox>(dialog, "IsSaveOnlyHasPhone").Checked);
            Assert.Equal("9", Ui.Text(dialog, "IntervalDetailMax"));
            Assert.Equal("/users/1", Ui.Text(dialog, "FilterUrls"));
            Assert.Equal(new AppSettings().PhoneFormat, Ui.Text(dialog, "PhoneFormat"));
            var preview = Ui.Text(dialog, "FilterPhoneInitialInfo");
            // Before the edit, the preview ends with CT.Current.PhoneInitial; typing 812 both
            // writes Cfg.FilterPhoneInitial and changes the preview.
            Assert.EndsWith(CT.Current.PhoneInitial, preview);
            Ui.Set(dialog, "FilterPhoneInitial", "812");
            Assert.Equal("812", session.Cfg.FilterPhoneInitial);
            Assert.NotEqual(preview, Ui.Text(dialog, "FilterPhoneInitialInfo"));
        }
    }

    [Fact]
    public void OkStoresEveryFieldAndThePasswordComesBack()
    {
        var session = Ui.NewPlugin().FrmPlugin.Session;
        using (var dialog = Open(session))
        {
            Ui.Set(dialog, "Username", "alice");
            Ui.Set(dialog, "Password", "s3cret");
            Ui.Get<CheckBox>(dialog, "IsSaveOnlyHasPhone").Checked = true;
            var fields = new[] { "IntervalListMin", "IntervalListMax", "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax" };
            // i + 2 gives the six interval fields the values 2 to 7 in order, checked against Cfg
            // after OK.
            for (int i = 0; i < fields.Length; i++) Ui.Set(dialog, fields[i], (i + 2).ToString());
            Ui.Set(dialog, "FilterUrls", "/users/1");
            Ui.Get<Button>(dialog, "btnOK").PerformClick();
        }
        var cfg = session.Cfg;
        Assert.Equal("alice", cfg.Username);
        // Cfg does not hold the password as typed, yet reopening the dialog shows "s3cret" again.
        Assert.NotEqual("s3cret", cfg.Password);
        Assert.True(cfg.IsSaveOnlyHasPhone);
        Assert.Equal(new[] { 2, 3, 4, 5, 6, 7 }, new[] { cfg.IntervalListMin, cfg.IntervalListMax, cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, cfg.IntervalDetailMin, cfg.IntervalDetailMax });
        Assert.Equal("/users/1", cfg.FilterUrls);
        Assert.Equal(new AppSettings().PhoneFormat, cfg.PhoneFormat);
        using (var dialog = Open(session))
            Assert.Equal("s3cret", Ui.Text(dialog, "Password"));
    }

    [Fact]
    public void ResetShowsTheDefaults()
    {
        var session = Ui.NewPlugin().FrmPlugin.Session;
        session.Cfg.Username = "bob";
        session.Cfg.IntervalListMin = 9;
        using (var dialog = Open(session))
        {
            // Reset fills the controls with defaults, an empty user name and 1 for
            // IntervalListMin, replacing the loaded values.
            Ui.Get<Button>(dialog, "BtnReset").PerformClick();
            Assert.Equal("", Ui.Text(dialog, "Username"));
            Assert.Equal("1", Ui.Text(dialog, "IntervalListMin"));
        }
    }

    [Fact]
    public void AnIntervalThatIsNotANumberIsReportedAndCfgKeepsItsValue()
    {
        var session = Ui.NewPlugin().FrmPlugin.Session;
        var capture = new Capture();
        Trace.Listeners.Add(capture);
        using (var dialog = Open(session))
        {
            Ui.Set(dialog, "IntervalListMin", "abc");
            Ui.Get<Button>(dialog, "btnOK").PerformClick();
        }
        Trace.Listeners.Remove(capture);
        Assert.Contains(capture.Lines, l => l.Contains("btnOK_Click"));
        // IntervalListMin keeps the new session's value of 1 because "abc" is not a number; the
        // failure appears only as a trace line naming btnOK_Click.
        Assert.Equal(1, session.Cfg.IntervalListMin);
    }
}
