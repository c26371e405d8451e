/*
 * Shows a string in a rich text box under caller-supplied menu items and context menu. Whether the
 * text can be edited follows the current page's ReadOnly flag in AppState, and a read-only page
 * shows gray text. The starting text's hash is kept in textHash, alongside an isEdited flag.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 文字列をリッチテキストボックスで表示する画面です。
/// </summary>
public sealed partial class TextViewerForm : Form
{
	private System.Windows.Forms.ContextMenuStrip contextMenu;
	private int textHash;
	private bool isEdited;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button btn_OK;
	private System.Windows.Forms.Button btn_Cancel;
	private BufferedTablePanel tableLayoutPanel1;
	private System.Windows.Forms.RichTextBox richTextBox1;
	private System.Windows.Forms.MenuStrip menuStrip1;

	public TextViewerForm(MenuEntry[] menuItems, ContextMenuStrip contextMenu, string text)
	{
		this.InitializeComponent();
		this.menuStrip1.Items.AddRange(menuItems);
		this.contextMenu = contextMenu;
		this.richTextBox1.Text = text;
		// AppState.pageIndex must be a valid index into AppState.pages.
		this.richTextBox1.ReadOnly = AppState.pages[AppState.pageIndex].ReadOnly;
		this.richTextBox1.BackColor = SystemColors.Window;
		if (!this.richTextBox1.ReadOnly)
		{
			this.richTextBox1.ForeColor = SystemColors.ControlText;
		}
		else
		{
			this.richTextBox1.ForeColor = SystemColors.GrayText;
		}
		// A null text throws NullReferenceException here.
		this.textHash = text.GetHashCode();
		// The font name and size come from AppState.settings, so the viewer matches the configured
		// font.
		this.richTextBox1.Font = new Font(AppState.settings.FontName, AppState.settings.FontSize);
		this.richTextBox1.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
		this.richTextBox1.ContextMenuStrip = this.contextMenu;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
}
