/*
 * A fixed-size prompt with one text box whose text GetText returns; OK and Cancel set the dialog
 * result, and a cancelled close clears the text so GetText then yields an empty string.
 */
using System.Windows.Forms;

/// <summary>
/// タイトル入力画面です。
/// </summary>
public sealed class InputForm : Form
{
    System.ComponentModel.IContainer components;
    System.Windows.Forms.Button btn_Cancel;
    System.Windows.Forms.Button btn_OK;
    private System.Windows.Forms.TextBox txb_InputTitle;

    public InputForm()
    {
        this.InitializeComponent();
    }

    public string GetText()
    {
        return this.txb_InputTitle.Text;
    }

    /// <summary>
    /// Escape also arrives here as Cancel, because CancelButton is btn_Cancel.
    /// </summary>
    private void InputForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (this.DialogResult == DialogResult.Cancel)
        {
            this.txb_InputTitle.Text = string.Empty;
        }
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

    private void InitializeComponent()
    {
        this.btn_Cancel = new System.Windows.Forms.Button();
        this.btn_OK = new System.Windows.Forms.Button();
        this.txb_InputTitle = new System.Windows.Forms.TextBox();
        this.SuspendLayout();
        // 
        // btn_Cancel
        // 
        this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btn_Cancel.Location = new System.Drawing.Point(192, 40);
        this.btn_Cancel.Name = StringLookup.nt(686279023);
        this.btn_Cancel.Size = new System.Drawing.Size(90, 25);
        this.btn_Cancel.TabIndex = 2;
        this.btn_Cancel.Text = StringLookup.nt(686279036);
        // 
        // btn_OK
        // 
        this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btn_OK.Location = new System.Drawing.Point(96, 40);
        this.btn_OK.Name = StringLookup.nt(686279316);
        this.btn_OK.Size = new System.Drawing.Size(90, 25);
        this.btn_OK.TabIndex = 1;
        this.btn_OK.Text = StringLookup.nt(686279008);
        // 
        // txb_InputTitle
        // 
        this.txb_InputTitle.Location = new System.Drawing.Point(12, 12);
        this.txb_InputTitle.Name = StringLookup.nt(686279269);
        this.txb_InputTitle.Size = new System.Drawing.Size(270, 19);
        this.txb_InputTitle.TabIndex = 0;
        // 
        // InputForm
        // 
        this.AcceptButton = this.btn_OK;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.CancelButton = this.btn_Cancel;
        this.ClientSize = new System.Drawing.Size(294, 77);
        this.ControlBox = false;
        this.Controls.Add(this.btn_Cancel);
        this.Controls.Add(this.btn_OK);
        this.Controls.Add(this.txb_InputTitle);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringLookup.nt(686279286);
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringLookup.nt(686279254);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InputForm_FormClosing);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
