/// <summary>
/// Process-wide values held as public static fields with starting defaults: label and message
/// texts, a default file path, panel and row sizes, recent-item and autosave limits, last opened
/// and saved file names, and a default pattern. Any code may read or overwrite them, and nothing
/// here synchronizes access or saves them.
/// </summary>
public static class SessionState
{
    public static string PrimaryLabelText = string.Empty;
    public static string SecondaryLabelText = string.Empty;
    public static string ErrorMessageText = string.Empty;
    public static string WarningMessageText = string.Empty;
    public static string InfoMessageText = string.Empty;
    public static string HelpText = string.Empty;

    public static string DefaultFilePath = string.Empty;

    public static int DefaultPanelWidth = 20;
    public static int DefaultRowHeight = 15;

    public static int MaxRecentItems = 900;
    public static int AutoSaveIntervalSeconds = 300;

    public static string LastOpenedFile = string.Empty;
    public static string LastSavedFile = string.Empty;

    public static string DefaultPatternText = @"/0[^\d]+";

    public static bool ShowStartupDialog = true;

    public static string TH_CheckPassType = string.Empty;
}
