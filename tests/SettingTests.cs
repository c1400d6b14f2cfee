/*
 * Checks FrmYalwaCnSetting against an AppSession: its fields load from the settings, OK writes
 * them back, Reset restores the defaults, and a bad interval stops saving. Private controls are
 * read by reflection through their field names, so renaming a control in the designer breaks these
 * tests.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Obsalin;
using Xunit;

public class SettingTests
{
    /// <summary>
    /// A name with no matching field makes GetField return null, and the GetValue call then throws
    /// NullReferenceException.
    /// </summary>
    static T Field<T>(Form form, string name) =>
        (T)typeof(FrmYalwaCnSetting).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    static string Text(Form form, string name) => Field<Control>(form, name).Text;

    static FrmYalwaCnSetting Open(AppSession session)
    {
        var form = new FrmYalwaCnSetting(session);
        // Show raises the Load event that the designer wires to the form's handler.
        form.Show();
        return form;
    }

    static AppSession NewSession() =>
        new AppSession("YalwaCn", "1", new AppSettings { Username = "ann", PhoneFormat = "86###########", IntervalListMin = 7, FilterUrls = "/biz/x" });

    [Fact]
    public void OkStoresTheFieldsAndThePasswordReadsBackInPlain()
    {
        var session = NewSession();
        using (var form = Open(session))
        {
            Assert.Equal(("ann", "86###########", "7", "/biz/x"),
                (Text(form, "Username"), Text(form, "PhoneFormat"), Text(form, "IntervalListMin"), Text(form, "FilterUrls")));
            Field<TextBox>(form, "Username").Text = "bob";
            Field<TextBox>(form, "Password").Text = "secret";
            Field<ComboBox>(form, "PhoneFormat").SelectedIndex = 0;
            Field<TextBox>(form, "IntervalDetailMax").Text = "9";
            Field<CheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
            // AcceptButton is btnOK, so PerformClick runs the Click handler the designer wired.
            form.AcceptButton.PerformClick();
        }
        var cfg = session.Cfg;
        // SelectedIndex 0 is the first PhoneFormat item, "91########", and the text "9" becomes
        // the int 9.
        Assert.Equal(("bob", "91########", 9, true), (cfg.Username, cfg.PhoneFormat, cfg.IntervalDetailMax, cfg.IsSaveOnlyHasPhone));
        Assert.NotEqual("secret", cfg.Password);
        Assert.Equal(DateTimeKind.Utc, session.LastUpdate.Kind);

        using var again = Open(session);
        // The stored password differs from what was typed, yet a new dialog shows "secret" again.
        Assert.Equal("secret", Text(again, "Password"));
    }

    [Fact]
    public void ResetPutsTheDefaultsIntoTheFields()
    {
        using var form = Open(NewSession());
        Field<Button>(form, "BtnReset").PerformClick();
        Assert.Equal(("", "91########", "3", ""),
            (Text(form, "Username"), Text(form, "PhoneFormat"), Text(form, "IntervalListMin"), Text(form, "FilterUrls")));
    }

    [Fact]
    public void ABadIntervalKeepsTheDialogOpenAndSavesNothing()
    {
        var session = NewSession();
        using var form = Open(session);
        Field<TextBox>(form, "Username").Text = "bob";
        Field<TextBox>(form, "IntervalNextPageMax").Text = "x";
        // Closes the most recently opened form each time the message loop goes idle, so a modal
        // window raised by the click cannot block the test.
        EventHandler close = (s, e) => Application.OpenForms[Application.OpenForms.Count - 1].Close();
        Application.Idle += close;
        form.AcceptButton.PerformClick();
        Application.Idle -= close;
        // DialogResult None means the click did not close the dialog, and Username is still "ann"
        // because nothing was stored.
        Assert.Equal((DialogResult.None, "ann"), (form.DialogResult, session.Cfg.Username));
    }
}
