/*
 * Dialog that shows text, optionally read-only, and reports after closing whether it was accepted
 * with changed text.
 */
using System.Drawing;
using System.Windows.Forms;

public sealed partial class TextViewerForm : Form
{
	/// <summary>
	/// 表示中の文字列を返します。
	/// </summary>
	public string GetText()
	{
		return this.richTextBox1.Text;
	}

	/// <summary>
	/// OK で閉じられ、文字列が変更されていたかどうかを返します。
	/// </summary>
	public bool IsEdited()
	{
		return this.isEdited;
	}

	/// <summary>
	/// 文字列を読み取り専用で表示します。
	/// </summary>
	public void SetReadOnly()
	{
		this.richTextBox1.ReadOnly = true;
		this.richTextBox1.ForeColor = SystemColors.GrayText;
	}

	private void TextViewerForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		// True only for OK with text whose hash differs from textHash; Cancel or the close box
		// yields false.
		this.isEdited = this.DialogResult == DialogResult.OK && this.richTextBox1.Text.GetHashCode() != this.textHash;
	}

	private void InitializeComponent()
	{
		this.menuStrip1 = new System.Windows.Forms.MenuStrip();
		this.tableLayoutPanel1 = new BufferedTablePanel();
		this.richTextBox1 = new System.Windows.Forms.RichTextBox();
		this.btn_OK = new System.Windows.Forms.Button();
		this.btn_Cancel = new System.Windows.Forms.Button();
		this.tableLayoutPanel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// menuStrip1
		// 
		this.menuStrip1.Name = "menuStrip1";
		this.menuStrip1.TabIndex = 1;
		// 
		// richTextBox1
		// 
		this.tableLayoutPanel1.SetColumnSpan(this.richTextBox1, 3);
		this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.richTextBox1.HideSelection = false;
		this.richTextBox1.Name = "richTextBox1";
		this.richTextBox1.TabIndex = 0;
		this.richTextBox1.WordWrap = false;
		// 
		// btn_OK
		// 
		this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btn_OK.Name = "btn_OK";
		this.btn_OK.Size = new System.Drawing.Size(90, 25);
		this.btn_OK.TabIndex = 1;
		this.btn_OK.Text = "OK";
		// 
		// btn_Cancel
		// 
		this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btn_Cancel.Name = "btn_Cancel";
		this.btn_Cancel.Size = new System.Drawing.Size(90, 25);
		this.btn_Cancel.TabIndex = 2;
		this.btn_Cancel.Text = "キャンセル";
		// 
		// tableLayoutPanel1
		// 
		this.tableLayoutPanel1.ColumnCount = 3;
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableLayoutPanel1.Controls.Add(this.richTextBox1, 0, 0);
		this.tableLayoutPanel1.Controls.Add(this.btn_OK, 1, 1);
		this.tableLayoutPanel1.Controls.Add(this.btn_Cancel, 2, 1);
		this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		this.tableLayoutPanel1.RowCount = 2;
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
		this.tableLayoutPanel1.TabIndex = 0;
		// 
		// TextViewerForm
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.CancelButton = this.btn_Cancel;
		this.ClientSize = new System.Drawing.Size(640, 480);
		this.Controls.Add(this.tableLayoutPanel1);
		this.Controls.Add(this.menuStrip1);
		this.MainMenuStrip = this.menuStrip1;
		this.MinimizeBox = false;
		this.Name = "TextViewerForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "テキスト";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TextViewerForm_FormClosing);
		this.tableLayoutPanel1.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
