/*
 * A dialog with two combo boxes that list the same page names, read in order from AppState.pages,
 * with both boxes starting on the first entry.
 */
using System.Windows.Forms;

/// <summary>
/// 入れ替え初期化時に使用する画面です。
/// </summary>
public sealed partial class PageSelectForm : Form
{
	System.ComponentModel.IContainer components;
    System.Windows.Forms.Button btn_OK;
    private System.Windows.Forms.Button btn_Cancel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cb_Page1;
    private System.Windows.Forms.ComboBox cb_Page2;

    public PageSelectForm()
    {
        this.InitializeComponent();
        foreach (RegexChk.AppDataPage page in AppState.pages)
        {
            this.cb_Page1.Items.Add(page.Name);
            this.cb_Page2.Items.Add(page.Name);
        }
        // Setting SelectedIndex to 0 throws ArgumentOutOfRangeException when AppState.pages is
        // empty, so at least one page must exist before this form is built.
        this.cb_Page1.SelectedIndex = 0;
        this.cb_Page2.SelectedIndex = 0;
    }

    protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
}
