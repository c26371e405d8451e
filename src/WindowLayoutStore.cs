/// <summary>
/// Saves and restores a form's position, size and window state in an INI file, using the form's
/// Name as the section so that each form keeps its own keys. The save methods skip position and
/// size unless the form is in the Normal state, so a maximized or minimized window does not
/// overwrite the last normal bounds. The restore methods fall back to the form's current values
/// when a key is absent and ignore stored values that fail to parse.
/// </summary>
public sealed class WindowLayoutStore {
    private IniFile iniFile;

    public WindowLayoutStore(string strPath) {
        this.iniFile = new IniFile(strPath);
    }

    public WindowLayoutStore() {
        // Default file is the product name plus .ini in the executable's folder.
        this.iniFile = new IniFile(System.Windows.Forms.Application.StartupPath + @"\" + System.Windows.Forms.Application.ProductName + ".ini");
    }

    //窗体位置记录
    public void SaveFormPosition(System.Windows.Forms.Form form) {
        if (form.WindowState == System.Windows.Forms.FormWindowState.Normal) {
            iniFile.WriteString(form.Name, "WindowLeft", form.Left.ToString());
            iniFile.WriteString(form.Name, "WindowTop", form.Top.ToString());
        }
    }

    public void RestoreFormPosition(System.Windows.Forms.Form form) {
        string left = iniFile.GetString(form.Name, "WindowLeft", form.Left.ToString());
        string top = iniFile.GetString(form.Name, "WindowTop", form.Top.ToString());

        try {
            // If Left parses but Top does not, Left has already been applied when the exception is
            // swallowed; RestoreFormSize behaves the same way for Width and Height.
            form.Left = int.Parse(left);
            form.Top = int.Parse(top);
        } catch { }
    }

    //窗体大小记录
    public void SaveFormSize(System.Windows.Forms.Form form) {
        if (form.WindowState == System.Windows.Forms.FormWindowState.Normal) {
            iniFile.WriteString(form.Name, "WindowWidth", form.Width.ToString());
            iniFile.WriteString(form.Name, "WindowHeight", form.Height.ToString());
        }

    }

    public void RestoreFormSize(System.Windows.Forms.Form form) {
        string width = iniFile.GetString(form.Name, "WindowWidth", form.Width.ToString());
        string height = iniFile.GetString(form.Name, "WindowHeight", form.Height.ToString());

        try {
            form.Width = int.Parse(width);
            form.Height = int.Parse(height);
        } catch { }

    }

    //窗体状态记录
    public void SaveWindowState(System.Windows.Forms.Form form) {
        iniFile.WriteString(form.Name, "WindowState", form.WindowState.ToString());
    }

    public void RestoreWindowState(System.Windows.Forms.Form form) {
        string strValue = iniFile.GetString(form.Name, "WindowState", System.Windows.Forms.FormWindowState.Normal.ToString());
        // Any stored value other than Maximized, including Minimized, restores as Normal.
        if (strValue == System.Windows.Forms.FormWindowState.Maximized.ToString()) {
            form.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        } else {
            form.WindowState = System.Windows.Forms.FormWindowState.Normal;
        }
    }
}
