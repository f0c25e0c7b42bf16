namespace FennoVia;

/// <summary>
/// The settings that SettingsForm edits; loading and saving them is the calling program's part.
/// </summary>
public sealed class AppSettings
{
    public int IntervalMinutes { get; set; } = 10;
    public bool AutoStartEnabled { get; set; }
    public bool AskForManualSuffix { get; set; }
    public bool IncludeMouseCursor { get; set; }
    public bool CreateSessionFolder { get; set; }
    // Never null: SettingsForm calls FileFormat.Equals.
    public string FileFormat { get; set; } = "PNG";
    public string GreenshotNamePart { get; set; } = "Greenshot";
    public string LastCustomerName { get; set; } = "";
    public bool PauseWhenIdle { get; set; }
    // The default that SettingsForm names as "Standard: 5".
    public int IdleMinutes { get; set; } = 5;
}
