using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed partial class AboutForm : Form
{
	private const int SHGFI_ICON = 0x100;

	/// <summary>
	/// アセンブリの属性からタイトル、バージョン、説明、著作権を表示します。
	/// </summary>
	private void AboutForm_Load(object sender, EventArgs e)
	{
		this.titleText = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(this.assembly, typeof(AssemblyTitleAttribute))).Title;
		this.descriptionText = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(this.assembly, typeof(AssemblyDescriptionAttribute))).Description;
		this.Text = this.titleText + " のバージョン情報";
		this.label1.Text = this.titleText;
		this.lbl_Version.Text = "バージョン " + this.assembly.GetName().Version;
		this.lbl_Description.Text = this.descriptionText;
		this.lbl_Credit.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(this.assembly, typeof(AssemblyCopyrightAttribute))).Copyright;
		this.linkLabel1.Text = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(this.assembly, typeof(AssemblyCompanyAttribute))).Company;
		this.richTextBox1.Text = this.titleText + " " + this.assembly.GetName().Version + Environment.NewLine + this.descriptionText + Environment.NewLine + this.lbl_Credit.Text;
		this.iconPath = this.assembly.Location;
		if (this.displayMode == DisplayMode.IconAndText)
		{
			SHFILEINFO info = new SHFILEINFO();
			// SHGFI_ICON asks the shell to fill hIcon; the picture is set only when both the call
			// result and the handle are non-zero, otherwise the picture box stays empty.
			if (SHGetFileInfo(this.iconPath, 0, ref info, Marshal.SizeOf(info), SHGFI_ICON) != IntPtr.Zero && info.hIcon != IntPtr.Zero)
			{
				this.pb_AboutIcon.Image = Icon.FromHandle(info.hIcon).ToBitmap();
			}
		}
	}

	private void InitializeComponent()
	{
		this.panel1 = new System.Windows.Forms.Panel();
		this.pb_AboutIcon = new System.Windows.Forms.PictureBox();
		this.label1 = new System.Windows.Forms.Label();
		this.lbl_Version = new System.Windows.Forms.Label();
		this.lbl_Description = new System.Windows.Forms.Label();
		this.lbl_Credit = new System.Windows.Forms.Label();
		this.linkLabel1 = new System.Windows.Forms.LinkLabel();
		this.richTextBox1 = new System.Windows.Forms.RichTextBox();
		this.btn_Close = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)(this.pb_AboutIcon)).BeginInit();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// pb_AboutIcon
		// 
		this.pb_AboutIcon.Location = new System.Drawing.Point(12, 12);
		this.pb_AboutIcon.Name = "pb_AboutIcon";
		this.pb_AboutIcon.Size = new System.Drawing.Size(32, 32);
		this.pb_AboutIcon.TabStop = false;
		// 
		// label1
		// 
		this.label1.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 12F, System.Drawing.FontStyle.Bold);
		this.label1.Location = new System.Drawing.Point(56, 12);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(300, 22);
		// 
		// lbl_Version
		// 
		this.lbl_Version.Location = new System.Drawing.Point(56, 36);
		this.lbl_Version.Name = "lbl_Version";
		this.lbl_Version.Size = new System.Drawing.Size(300, 18);
		// 
		// lbl_Description
		// 
		this.lbl_Description.Location = new System.Drawing.Point(56, 56);
		this.lbl_Description.Name = "lbl_Description";
		this.lbl_Description.Size = new System.Drawing.Size(300, 32);
		// 
		// lbl_Credit
		// 
		this.lbl_Credit.Location = new System.Drawing.Point(56, 90);
		this.lbl_Credit.Name = "lbl_Credit";
		this.lbl_Credit.Size = new System.Drawing.Size(300, 18);
		// 
		// linkLabel1
		// 
		this.linkLabel1.Location = new System.Drawing.Point(56, 110);
		this.linkLabel1.Name = "linkLabel1";
		this.linkLabel1.Size = new System.Drawing.Size(300, 18);
		this.linkLabel1.TabIndex = 1;
		// 
		// panel1
		// 
		this.panel1.BackColor = System.Drawing.SystemColors.Window;
		this.panel1.Controls.Add(this.pb_AboutIcon);
		this.panel1.Controls.Add(this.label1);
		this.panel1.Controls.Add(this.lbl_Version);
		this.panel1.Controls.Add(this.lbl_Description);
		this.panel1.Controls.Add(this.lbl_Credit);
		this.panel1.Controls.Add(this.linkLabel1);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(374, 136);
		this.panel1.TabIndex = 0;
		// 
		// richTextBox1
		// 
		this.richTextBox1.Location = new System.Drawing.Point(12, 144);
		this.richTextBox1.Name = "richTextBox1";
		this.richTextBox1.ReadOnly = true;
		this.richTextBox1.Size = new System.Drawing.Size(350, 80);
		this.richTextBox1.TabIndex = 2;
		// 
		// btn_Close
		// 
		this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btn_Close.Location = new System.Drawing.Point(272, 232);
		this.btn_Close.Name = "btn_Close";
		this.btn_Close.Size = new System.Drawing.Size(90, 25);
		this.btn_Close.TabIndex = 0;
		this.btn_Close.Text = "閉じる";
		// 
		// AboutForm
		// 
		this.AcceptButton = this.btn_Close;
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.CancelButton = this.btn_Close;
		this.ClientSize = new System.Drawing.Size(374, 269);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.richTextBox1);
		this.Controls.Add(this.btn_Close);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "AboutForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Load += new System.EventHandler(this.AboutForm_Load);
		((System.ComponentModel.ISupportInitialize)(this.pb_AboutIcon)).EndInit();
		this.panel1.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
