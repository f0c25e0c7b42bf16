/*
 * Shows a small modal dialog that asks for a free-text addition to a screenshot file name. The
 * caller reads FileSuffix after an OK result; Enter saves and Esc cancels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FennoVia;

public sealed class NamePromptForm : Form
{
    private readonly TextBox _txt;
    /// <summary>
    /// Returns the raw text, untrimmed and possibly empty. This form does not filter characters
    /// that are invalid in file names.
    /// </summary>
    public string FileSuffix => _txt.Text;

    public NamePromptForm()
    {
        Text = "Screenshot-Dateiname ergänzen";
        StartPosition = FormStartPosition.CenterScreen;
        Width = 560; Height = 210; Font = new Font("Segoe UI", 11F);
        FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false; MinimizeBox = false;

        Label info = new() { Left = 16, Top = 16, Width = 510, Height = 55, Text = "Ergänzung für den Dateinamen eintragen.\r\nBeispiel: Windows Lizenz, Office Installation, Fehler vor Reparatur" };
        _txt = new TextBox { Left = 16, Top = 78, Width = 510 };
        Button ok = new() { Text = "Speichern", Left = 306, Top = 122, Width = 105, DialogResult = DialogResult.OK };
        Button cancel = new() { Text = "Abbrechen", Left = 421, Top = 122, Width = 105, DialogResult = DialogResult.Cancel };
        Controls.AddRange(new Control[] { info, _txt, ok, cancel });
        AcceptButton = ok; CancelButton = cancel;
    }
}
