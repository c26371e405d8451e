/*
 * Reads and writes string values in an INI-format file through the Win32 private-profile
 * functions, marshaling strings as ANSI. Each instance is bound to one file path at construction,
 * and every read or write then goes straight to that file with no caching.
 */
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// アプリケーションの共通設定が含まれます。
/// </summary>
public sealed class IniFile
{
    [DllImport("kernel32.dll", CharSet=CharSet.Ansi)]
    private static extern int GetPrivateProfileString(
        string lpApplicationName,
        string lpKeyName,
        string lpDefault,
        System.Text.StringBuilder lpReturnedString,
        int nSize,
        string lpFileName
    );

    [DllImport("kernel32.dll", CharSet=CharSet.Ansi)]
    private static extern int WritePrivateProfileString(
        string lpApplicationName,
        string lpKeyName,
        string lpString,
        string lpFileName
    );

    /// <summary>
    /// 設定ファイルのパス
    /// </summary>
    string iniFilePath;

    /// <summary>
    /// 指定パスの設定ファイルを使用するインスタンスを初期化します。
    /// </summary>
    /// <param name="iniFilePath">設定ファイルのパス</param>
    public IniFile(string iniFilePath)
    {
        this.iniFilePath = iniFilePath;
    }

    /// <summary>
    /// デフォルト設定ファイルを使用するインスタンスを初期化します。
    /// </summary>
    public IniFile()
    {
        // The default path joins the application's startup folder and product name with two lookup
        // strings.
        this.iniFilePath = Application.StartupPath
            + StringLookup.nt(686288359)
            + Application.ProductName
            + StringLookup.nt(686288367);
    }

    /// <summary>
    /// 指定セクションのキーの値を読みます。無い場合は既定値を返します。
    /// </summary>
    public string GetString(string section, string key, string defaultValue)
    {
        // The buffer holds 1024 characters and longer values are truncated to fit; an absent
        // section or key yields the default, or an empty string when the default is null, so the
        // result is never null.
        StringBuilder result = new StringBuilder(1024);
        GetPrivateProfileString(section, key, defaultValue, result, result.Capacity, this.iniFilePath);
        return result.ToString();
    }

    /// <summary>
    /// 指定セクションのキーに値を書き込みます。
    /// </summary>
    public void WriteString(string section, string key, string value)
    {
        // Following the Win32 function, a null value deletes the key and a null key deletes the
        // whole section.
        WritePrivateProfileString(section, key, value, this.iniFilePath);
    }
}
