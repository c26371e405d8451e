/*
 * Dialog for choosing two pages to swap; after OK, callers read each list's SelectedIndex, which
 * is -1 when nothing is selected.
 */
using System.Windows.Forms;

public sealed partial class PageSelectForm : Form
{
	/// <summary>
	/// 入れ替える 1 つ目のページの番号を返します。
	/// </summary>
	public int GetPage1Index()
	{
		return this.cb_Page1.SelectedIndex;
	}

	/// <summary>
	/// 入れ替える 2 つ目のページの番号を返します。
	/// </summary>
	public int GetPage2Index()
	{
		return this.cb_Page2.SelectedIndex;
	}

	private void InitializeComponent()
	{
		this.btn_OK = new System.Windows.Forms.Button();
		this.btn_Cancel = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.cb_Page1 = new System.Windows.Forms.ComboBox();
		this.cb_Page2 = new System.Windows.Forms.ComboBox();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(12, 15);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(80, 20);
		this.label1.Text = "ページ 1";
		// 
		// cb_Page1
		// 
		this.cb_Page1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cb_Page1.Location = new System.Drawing.Point(96, 12);
		this.cb_Page1.Name = "cb_Page1";
		this.cb_Page1.Size = new System.Drawing.Size(186, 20);
		this.cb_Page1.TabIndex = 0;
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(12, 45);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(80, 20);
		this.label2.Text = "ページ 2";
		// 
		// cb_Page2
		// 
		this.cb_Page2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cb_Page2.Location = new System.Drawing.Point(96, 42);
		this.cb_Page2.Name = "cb_Page2";
		this.cb_Page2.Size = new System.Drawing.Size(186, 20);
		this.cb_Page2.TabIndex = 1;
		// 
		// btn_OK
		// 
		this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btn_OK.Location = new System.Drawing.Point(96, 75);
		this.btn_OK.Name = "btn_OK";
		this.btn_OK.Size = new System.Drawing.Size(90, 25);
		this.btn_OK.TabIndex = 2;
		this.btn_OK.Text = "OK";
		// 
		// btn_Cancel
		// 
		this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btn_Cancel.Location = new System.Drawing.Point(192, 75);
		this.btn_Cancel.Name = "btn_Cancel";
		this.btn_Cancel.Size = new System.Drawing.Size(90, 25);
		this.btn_Cancel.TabIndex = 3;
		this.btn_Cancel.Text = "キャンセル";
		// 
		// PageSelectForm
		// 
		this.AcceptButton = this.btn_OK;
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.CancelButton = this.btn_Cancel;
		this.ClientSize = new System.Drawing.Size(294, 112);
		this.ControlBox = false;
		this.Controls.Add(this.label1);
		this.Controls.Add(this.cb_Page1);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.cb_Page2);
		this.Controls.Add(this.btn_OK);
		this.Controls.Add(this.btn_Cancel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "PageSelectForm";
		this.ShowIcon = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "ページの入れ替え";
		this.ResumeLayout(false);
	}
}
