/*
 * Shows a modal dialog that asks for a customer name and an auto-screenshot interval, both
 * prefilled from the previous session, and shows the screenshot folder and EXE start folder in
 * read-only boxes. After the dialog closes, the caller reads CustomerName and IntervalMinutes.
 * "Starten" and "Ohne Kundennamen" both close with DialogResult.OK, the second after clearing the
 * name, and "Abbrechen" closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FennoVia;

public sealed class CustomerNameForm : Form
{
    private readonly TextBox _txt;
    private readonly NumericUpDown _interval;

    /// <summary>
    /// Returns the text exactly as typed, untrimmed, so it may be empty or only whitespace.
    /// </summary>
    public string CustomerName => _txt.Text;
    /// <summary>
    /// Value is a decimal, but with no decimal places and the 1..1440 bounds, the cast always
    /// yields a whole number in that range.
    /// </summary>
    public int IntervalMinutes => (int)_interval.Value;

    public CustomerNameForm(string lastCustomerName, int lastIntervalMinutes, string screenshotFolder, string exeFolder)
    {
        Text = "Kundenname für Screenshot-Dokumentation";
        StartPosition = FormStartPosition.CenterScreen;
        Width = 700; Height = 485; Font = new Font("Segoe UI", 11F);
        FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false; MinimizeBox = false;

        Label title = new() { Left = 16, Top = 14, Width = 650, Height = 32, Text = "Kundenname für diese Screenshot-Sitzung", Font = new Font("Segoe UI", 12F, FontStyle.Bold) };
        Label info = new() { Left = 16, Top = 54, Width = 650, Height = 70, Text = "Der Kundenname wird hinter Datum/Uhrzeit in den Dateinamen geschrieben.\r\nBeispiel: 2026-05-25 15_10_00 Mustermann-Greenshot Fehler.png" };

        Label folderLabel = new() { Left = 16, Top = 126, Width = 650, Height = 24, Text = "Ablageordner für diese EXE:", Font = new Font("Segoe UI", 10F, FontStyle.Bold) };
        TextBox folder = new() { Left = 16, Top = 153, Width = 630, Height = 58, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = screenshotFolder };
        TextBox exe = new() { Left = 16, Top = 218, Width = 650, Height = 48, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = "EXE-Startordner: " + exeFolder };

        Label nameLabel = new() { Left = 16, Top = 278, Width = 240, Height = 24, Text = "Kundenname:" };
        _txt = new TextBox { Left = 16, Top = 304, Width = 650, Text = lastCustomerName ?? "" };
        _txt.SelectAll();

        Label intervalLabel = new() { Left = 16, Top = 342, Width = 280, Height = 28, Text = "Auto-Screenshot alle Minuten:" };
        // NumericUpDown throws if Value falls outside Minimum..Maximum, so the stored interval is
        // clamped first: 0 becomes 1, and 5000 becomes 1440.
        _interval = new NumericUpDown { Left = 310, Top = 340, Width = 110, Minimum = 1, Maximum = 1440, Value = Math.Max(1, Math.Min(1440, lastIntervalMinutes)) };
        Label intervalRange = new() { Left = 430, Top = 342, Width = 230, Height = 28, Text = "1 bis 1440 Minuten" };

        Button ok = new() { Text = "Starten", Left = 356, Top = 392, Width = 145, Height = 34, DialogResult = DialogResult.OK };
        Button skip = new() { Text = "Ohne Kundennamen", Left = 198, Top = 392, Width = 148, Height = 34 };
        Button cancel = new() { Text = "Abbrechen", Left = 511, Top = 392, Width = 155, Height = 34, DialogResult = DialogResult.Cancel };
        // This button has no DialogResult of its own, so it sets OK by hand. The caller then sees
        // the same result as "Starten" with an empty name, and the chosen interval still applies.
        skip.Click += delegate { _txt.Text = ""; DialogResult = DialogResult.OK; Close(); };

        Controls.AddRange(new Control[] { title, info, folderLabel, folder, exe, nameLabel, _txt, intervalLabel, _interval, intervalRange, skip, ok, cancel });
        // Enter triggers "Starten" and Esc triggers "Abbrechen".
        AcceptButton = ok; CancelButton = cancel;
        // The read-only folder box is first in tab order; the name box takes the focus instead, so
        // typing at once replaces the previous customer.
        ActiveControl = _txt;
    }
}
