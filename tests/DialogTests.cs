using System.Linq;
using System.Windows.Forms;
using Xunit;

// The forms share one display connection, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FennoVia.Tests;

internal static class Ui
{
    // PerformClick acts only on a shown form.
    public static T Shown<T>(T form) where T : Form { form.Show(); Application.DoEvents(); return form; }

    public static T Find<T>(Form form, string text) where T : Control => form.Controls.OfType<T>().Single(c => c.Text == text);

    public static T[] All<T>(Form form) where T : Control => form.Controls.OfType<T>().ToArray();
}

public class CustomerNameFormTests
{
    [Fact]
    public void Starten_GivesOkWithTypedNameAndInterval_NameBoxHasFocusWithOldNameSelected()
    {
        using CustomerNameForm form = Ui.Shown(new CustomerNameForm("Meier", 30, "/data/Screens", "/opt/app"));
        TextBox name = Ui.Find<TextBox>(form, "Meier");
        Assert.Same(name, form.ActiveControl);
        Assert.Equal("Meier", name.SelectedText);
        Assert.Contains(Ui.All<TextBox>(form), t => t.Text == "/data/Screens");
        Assert.Contains(Ui.All<TextBox>(form), t => t.Text == "EXE-Startordner: /opt/app");
        Assert.Equal("Abbrechen", ((Button)form.CancelButton).Text);

        name.Text = "Mustermann";
        Ui.All<NumericUpDown>(form).Single().Value = 15;
        Ui.Find<Button>(form, "Starten").PerformClick();

        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal("Mustermann", form.CustomerName);
        Assert.Equal(15, form.IntervalMinutes);
    }

    [Fact]
    public void OhneKundennamen_GivesOkWithEmptyName()
    {
        using CustomerNameForm form = Ui.Shown(new CustomerNameForm("Meier", 30, "a", "b"));
        Ui.Find<Button>(form, "Ohne Kundennamen").PerformClick();

        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal("", form.CustomerName);
    }

    [Fact]
    public void StoredValues_OutOfRangeIntervalIsClampedAndNullNameShowsEmpty()
    {
        using CustomerNameForm low = new(null, 0, "a", "b");
        Assert.Equal(1, low.IntervalMinutes);
        Assert.Equal("", low.CustomerName);

        using CustomerNameForm high = new("Meier", 5000, "a", "b");
        Assert.Equal(1440, high.IntervalMinutes);
    }
}

public class NamePromptFormTests
{
    [Fact]
    public void Speichern_ReturnsTypedTextUntrimmed_EnterAndEscapeAnswer()
    {
        using NamePromptForm form = Ui.Shown(new NamePromptForm());
        Assert.Equal("Speichern", ((Button)form.AcceptButton).Text);
        Assert.Equal("Abbrechen", ((Button)form.CancelButton).Text);

        Ui.All<TextBox>(form).Single().Text = "  Fehler vor Reparatur ";
        Ui.Find<Button>(form, "Speichern").PerformClick();

        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal("  Fehler vor Reparatur ", form.FileSuffix);
    }
}

public class SettingsFormTests
{
    private static AppSettings Stored() => new()
    {
        IntervalMinutes = 10, AutoStartEnabled = true, AskForManualSuffix = false, IncludeMouseCursor = true,
        CreateSessionFolder = false, FileFormat = "PNG", GreenshotNamePart = "Greenshot", LastCustomerName = "Meier",
        PauseWhenIdle = false, IdleMinutes = 5
    };

    private static void AssertSame(AppSettings expected, AppSettings actual)
    {
        foreach (var property in typeof(AppSettings).GetProperties())
            Assert.Equal(property.GetValue(expected), property.GetValue(actual));
    }

    // Changes every control from the values of Stored().
    private static void EditAll(SettingsForm form)
    {
        NumericUpDown[] numbers = Ui.All<NumericUpDown>(form);
        numbers[0].Value = 45;
        numbers[1].Value = 20;
        foreach (CheckBox box in Ui.All<CheckBox>(form)) box.Checked = !box.Checked;
        Ui.All<ComboBox>(form).Single().SelectedItem = "JPG";
        Ui.All<TextBox>(form).Single().Text = "Fehler";
    }

    [Fact]
    public void Speichern_WritesEveryEditedControlIntoSettings_CallerUntouched()
    {
        AppSettings current = Stored();
        using SettingsForm form = Ui.Shown(new SettingsForm(current));
        EditAll(form);
        Ui.Find<Button>(form, "Speichern").PerformClick();

        Assert.Equal(DialogResult.OK, form.DialogResult);
        AssertSame(new AppSettings
        {
            IntervalMinutes = 45, AutoStartEnabled = false, AskForManualSuffix = true, IncludeMouseCursor = false,
            CreateSessionFolder = true, FileFormat = "JPG", GreenshotNamePart = "Fehler", LastCustomerName = "Meier",
            PauseWhenIdle = true, IdleMinutes = 20
        }, form.Settings);
        AssertSame(Stored(), current);
    }

    [Fact]
    public void Abbrechen_LeavesCopyAndCallerUntouched()
    {
        AppSettings current = Stored();
        using SettingsForm form = Ui.Shown(new SettingsForm(current));
        EditAll(form);
        Ui.Find<Button>(form, "Abbrechen").PerformClick();

        Assert.Equal(DialogResult.Cancel, form.DialogResult);
        AssertSame(Stored(), form.Settings);
        AssertSame(Stored(), current);
    }

    [Fact]
    public void NamePart_IsTrimmedOnSave_BlankFallsBackToGreenshot()
    {
        AppSettings current = Stored();
        current.GreenshotNamePart = " ";
        using SettingsForm form = Ui.Shown(new SettingsForm(current));
        TextBox namePart = Ui.All<TextBox>(form).Single();
        Assert.Equal("Greenshot", namePart.Text);

        namePart.Text = "  Fehler ";
        Ui.Find<Button>(form, "Speichern").PerformClick();
        Assert.Equal("Fehler", form.Settings.GreenshotNamePart);

        namePart.Text = "   ";
        Ui.Find<Button>(form, "Speichern").PerformClick();
        Assert.Equal("Greenshot", form.Settings.GreenshotNamePart);
    }

    [Fact]
    public void FileFormat_StoredJpgInAnyCaseShowsJpg_UnknownShowsPng()
    {
        AppSettings current = Stored();
        current.FileFormat = "jpg";
        using SettingsForm jpg = new(current);
        Assert.Equal("JPG", Ui.All<ComboBox>(jpg).Single().SelectedItem);

        current.FileFormat = "BMP";
        using SettingsForm unknown = new(current);
        Assert.Equal("PNG", Ui.All<ComboBox>(unknown).Single().SelectedItem);
    }
}
