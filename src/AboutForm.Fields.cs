/*
 * Declares the about dialog's controls, the assembly it describes, its display settings and the
 * shell32 SHGetFileInfo import with its marshaling struct. Either constructor runs the designer
 * setup first and then stores the assembly to describe: the one passed in, or the executing
 * assembly when none is given.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed partial class AboutForm : Form
{
	System.ComponentModel.IContainer components;
    System.Windows.Forms.LinkLabel linkLabel1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lbl_Description;
    private System.Windows.Forms.Button btn_Close;
    private System.Windows.Forms.Label lbl_Credit;
    private System.Windows.Forms.Label lbl_Version;
    private System.Windows.Forms.PictureBox pb_AboutIcon;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.RichTextBox richTextBox1;
    private Assembly assembly;

    [DllImport("shell32.dll")]
    private static extern IntPtr SHGetFileInfo(string pszPath, int dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, int uFlags);

    /// <summary>
    /// These settings start as empty strings and IconAndText rather than null, so code that reads
    /// them before any assignment gets usable values.
    /// </summary>
    private string iconPath = string.Empty;
    private DisplayMode displayMode = DisplayMode.IconAndText;
    private string titleText = string.Empty;
    private string descriptionText = string.Empty;

    public AboutForm(Assembly assembly)
    {
        this.InitializeComponent();
        this.assembly = assembly;
    }

    public AboutForm()
    {
        this.InitializeComponent();
        this.assembly = Assembly.GetExecutingAssembly();
    }

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

    /// <summary>
    /// Sequential layout with CharSet.Auto marshals the fields in declared order using the
    /// platform's default character set, and the two strings travel as fixed inline buffers of 260
    /// and 80 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    private struct SHFILEINFO
    {
        public IntPtr hIcon;
        public IntPtr iIcon;
        public int attributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string displayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string typeName;
    }
}
