/*
 * Holds process-wide shared state: the page array, the index of the page being edited, the current
 * settings, and two serialized stores whose files sit in the executable's folder.
 */
using System.Windows.Forms;

public static class AppState {
    public static RegexChk.AppDataPage[] pages;
    public static int pageIndex = 0;

    public static RegexChk.AppSettings settings = new RegexChk.AppSettings();
    public static SerializedSetting settingsStore = new SerializedSetting(typeof(RegexChk.AppSettings), Application.StartupPath + "\\constants.bin");
    public static SerializedSetting pagesStore = new SerializedSetting(typeof(RegexChk.AppDataPage[]), Application.StartupPath + "\\appDataPages.bin");
}
