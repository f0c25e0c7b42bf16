/*
 * Shows a settings dialog that edits a copy of the AppSettings it receives. The constructor copies
 * the values into Settings and fills the controls from the original, clamping numbers and
 * normalizing format and name part. Only a click on "Speichern" writes the control values back
 * into the copy. The caller reads Settings after an OK result; on Cancel the copy still holds the
 * original values, and the passed-in object is not changed either way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FennoVia;

public sealed class SettingsForm : Form
{
    private readonly NumericUpDown _interval;
    private readonly CheckBox _auto;
    private readonly CheckBox _ask;
    private readonly CheckBox _cursor;
    private readonly CheckBox _session;
    private readonly ComboBox _format;
    private readonly TextBox _namePart;
    private readonly CheckBox _pauseIdle;
    private readonly NumericUpDown _idleMinutes;

    /// <summary>
    /// Holds the working copy. Callers can read it but not replace it.
    /// </summary>
    public AppSettings Settings { get; private set; }

    public SettingsForm(AppSettings current)
    {
        // Copying field by field keeps edits away from the caller's object until it decides to use
        // Settings. LastCustomerName has no control here and is only carried over, and any
        // AppSettings property not listed keeps its initializer value in the copy.
        Settings = new AppSettings
        {
            IntervalMinutes = current.IntervalMinutes,
            AutoStartEnabled = current.AutoStartEnabled,
            AskForManualSuffix = current.AskForManualSuffix,
            IncludeMouseCursor = current.IncludeMouseCursor,
            CreateSessionFolder = current.CreateSessionFolder,
            FileFormat = current.FileFormat,
            GreenshotNamePart = current.GreenshotNamePart,
            LastCustomerName = current.LastCustomerName,
            PauseWhenIdle = current.PauseWhenIdle,
            IdleMinutes = current.IdleMinutes
        };

        Text = "Einstellungen - ALVENEX-AutoScreenshot-Dokumentation";
        StartPosition = FormStartPosition.CenterScreen;
        Width = 610; Height = 485;
        Font = new Font("Segoe UI", 11F);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false; MinimizeBox = false;

        Label versionLabel = new() { Left = 16, Top = 14, Width = 560, Height = 32, Text = "Version 1.0.10 - Build 2026-05-25 18:10", Font = new Font("Segoe UI", 10F, FontStyle.Bold) };
        Label intervalLabel = new() { Left = 16, Top = 58, Width = 220, Height = 28, Text = "Auto-Intervall in Minuten:" };
        // Clamped because NumericUpDown rejects out-of-range values; a stored 0 shows as 1.
        _interval = new NumericUpDown { Left = 250, Top = 56, Width = 100, Minimum = 1, Maximum = 1440, Value = Math.Max(1, Math.Min(1440, current.IntervalMinutes)) };
        _auto = new CheckBox { Left = 16, Top = 98, Width = 540, Height = 30, Text = "Automatische Screenshots nach Start aktivieren", Checked = current.AutoStartEnabled };
        _ask = new CheckBox { Left = 16, Top = 132, Width = 540, Height = 30, Text = "Bei manuellem Screenshot Dateinamen-Ergänzung abfragen", Checked = current.AskForManualSuffix };
        _cursor = new CheckBox { Left = 16, Top = 166, Width = 540, Height = 30, Text = "Mauszeiger im Screenshot mitspeichern", Checked = current.IncludeMouseCursor };
        _session = new CheckBox { Left = 16, Top = 200, Width = 540, Height = 30, Text = "Pro Programmstart eigenen Sitzungsordner anlegen", Checked = current.CreateSessionFolder };
        _pauseIdle = new CheckBox { Left = 16, Top = 234, Width = 540, Height = 30, Text = "Auto-Screenshots stoppen, wenn am PC nicht gearbeitet wird", Checked = current.PauseWhenIdle };
        Label idleLabel = new() { Left = 46, Top = 268, Width = 250, Height = 28, Text = "Stopp nach Leerlauf-Minuten:" };
        // Clamped the same way, and kept and saved even when idle pausing is switched off.
        _idleMinutes = new NumericUpDown { Left = 300, Top = 266, Width = 90, Minimum = 1, Maximum = 1440, Value = Math.Max(1, Math.Min(1440, current.IdleMinutes)) };
        Label idleInfo = new() { Left = 402, Top = 268, Width = 150, Height = 28, Text = "Standard: 5" };
        Label formatLabel = new() { Left = 16, Top = 312, Width = 220, Height = 28, Text = "Bildformat:" };
        _format = new ComboBox { Left = 250, Top = 310, Width = 100, DropDownStyle = ComboBoxStyle.DropDownList };
        _format.Items.AddRange(new object[] { "PNG", "JPG" });
        // Only "JPG" in any casing selects JPG. Anything else, such as "jpeg" or "BMP", shows as
        // PNG and is then saved as "PNG".
        _format.SelectedItem = current.FileFormat.Equals("JPG", StringComparison.OrdinalIgnoreCase) ? "JPG" : "PNG";
        Label namePartLabel = new() { Left = 16, Top = 350, Width = 220, Height = 28, Text = "Namensbestandteil:" };
        // A blank or whitespace-only stored name part shows the default "Greenshot".
        _namePart = new TextBox { Left = 250, Top = 348, Width = 270, Text = string.IsNullOrWhiteSpace(current.GreenshotNamePart) ? "Greenshot" : current.GreenshotNamePart };
        Button ok = new() { Text = "Speichern", Left = 356, Top = 396, Width = 105, DialogResult = DialogResult.OK };
        Button cancel = new() { Text = "Abbrechen", Left = 471, Top = 396, Width = 105, DialogResult = DialogResult.Cancel };

        // Runs before the OK DialogResult closes the form, so Settings is complete when ShowDialog
        // returns. Cancel skips this handler, so the copy keeps its initial values.
        ok.Click += delegate
        {
            Settings.IntervalMinutes = (int)_interval.Value;
            Settings.AutoStartEnabled = _auto.Checked;
            Settings.AskForManualSuffix = _ask.Checked;
            Settings.IncludeMouseCursor = _cursor.Checked;
            Settings.CreateSessionFolder = _session.Checked;
            // The constructor always selects an item, so the fallback only covers a null
            // selection. The stored value is always the uppercase list entry, e.g. "jpg" becomes
            // "JPG".
            Settings.FileFormat = _format.SelectedItem?.ToString() ?? "PNG";
            // Trimmed on save although it is shown untrimmed: "  Kunde  " becomes "Kunde", and a
            // whitespace-only entry becomes "Greenshot".
            Settings.GreenshotNamePart = string.IsNullOrWhiteSpace(_namePart.Text) ? "Greenshot" : _namePart.Text.Trim();
            Settings.PauseWhenIdle = _pauseIdle.Checked;
            Settings.IdleMinutes = (int)_idleMinutes.Value;
        };

        Controls.AddRange(new Control[] { versionLabel, intervalLabel, _interval, _auto, _ask, _cursor, _session, _pauseIdle, idleLabel, _idleMinutes, idleInfo, formatLabel, _format, namePartLabel, _namePart, ok, cancel });
        // Enter saves and Esc cancels, and Esc leaves Settings as copied.
        AcceptButton = ok; CancelButton = cancel;
    }
}
