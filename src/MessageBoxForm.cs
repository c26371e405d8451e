/*
 * Shows a dialog that works like the standard message box, with Japanese button captions, an
 * optional icon with a matching system sound, and an optional "do not show again" check box. The
 * constructor builds the designer layout and then calls DispControlButton, which maps the
 * requested button set onto one, two or three of the three physical buttons by setting the role
 * fields. The constructor then gives those roles their captions, DialogResult values, AcceptButton
 * and CancelButton. The icon choice sets both the picture and the sound, and the Load handler
 * plays that sound. After the dialog closes, callers read the check box through IsRememberChecked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;

public sealed class MessageBoxForm : Form {
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label lblMessage;
	private System.Windows.Forms.TableLayoutPanel layout_root;
	private System.Windows.Forms.PictureBox picIcon;
	private System.Windows.Forms.TableLayoutPanel layoutBtn;
	private System.Windows.Forms.Button btnButton3;
	private System.Windows.Forms.CheckBox cbNoMsg;
	private System.Windows.Forms.Button btnButton2;
	private System.Windows.Forms.Button btnButton1;
	private System.Windows.Forms.TableLayoutPanel layoutMsg;
	/// <summary>
	/// btnDefault, btnOtherBtn1 and btnOtherBtn2 are role references onto btnButton1 to btnButton3,
	/// assigned by DispControlButton; a role that is not used is null.
	/// </summary>
	private System.Windows.Forms.Button btnDefault;
	private System.Windows.Forms.Button btnOtherBtn1;
	private System.Windows.Forms.Button btnOtherBtn2;
	/// <summary>
	/// Chosen by the icon switch; when null, Load plays nothing.
	/// </summary>
	private SystemSound _sound;

	public MessageBoxForm(String message, String title, MessageBoxButtons buttons, MessageBoxIcon icon, Boolean viewNoMgs) {
		this.InitializeComponent();

		this.Font = SystemFonts.MessageBoxFont;

		// Margins and padding on the three tables are zeroed, so all spacing comes from the child
		// controls' own margins.
		this.layout_root.Margin = new Padding(0);
		this.layout_root.Padding = new Padding(0);
		this.layoutBtn.Margin = new Padding(0);
		this.layoutBtn.Padding = new Padding(0);
		this.layoutMsg.Margin = new Padding(0);
		this.layoutMsg.Padding = new Padding(0);

		this.lblMessage.Text = message;
		this.Text			= title;

		// Each case calls DispControlButton first because the role fields it assigns are
		// dereferenced in the lines that follow. OK and AbortRetryIgnore set no CancelButton, so
		// Esc has no button to trigger in those dialogs.
		switch (buttons) {
			case MessageBoxButtons.AbortRetryIgnore:
				this.DispControlButton(3);
				this.btnDefault.Text	= "中断(&A)";
				this.btnOtherBtn1.Text	= "再試行(&R)";
				this.btnOtherBtn2.Text	= "無視(&I)";

				this.btnDefault.DialogResult	= DialogResult.Abort;
				this.btnOtherBtn1.DialogResult	= DialogResult.Retry;
				this.btnOtherBtn2.DialogResult	= DialogResult.Ignore;

				this.AcceptButton	= this.btnDefault;
				break;
			case MessageBoxButtons.OK:
				this.DispControlButton(1);
				this.btnDefault.Text = "OK";
				this.btnDefault.DialogResult = DialogResult.OK;

				this.AcceptButton	= this.btnDefault;
				break;
			case MessageBoxButtons.OKCancel:
				this.DispControlButton(2);
				this.btnDefault.Text	= "OK";
				this.btnOtherBtn1.Text	= "キャンセル";

				this.btnDefault.DialogResult	= DialogResult.OK;
				this.btnOtherBtn1.DialogResult	= DialogResult.Cancel;

				this.AcceptButton	= this.btnDefault;
				this.CancelButton	= this.btnOtherBtn1;
				break;
			case MessageBoxButtons.RetryCancel:
				this.DispControlButton(2);
				this.btnDefault.Text = "再試行(&R)";
				this.btnOtherBtn1.Text	= "キャンセル";

				this.btnDefault.DialogResult	= DialogResult.Retry;
				this.btnOtherBtn1.DialogResult	= DialogResult.Cancel;

				this.AcceptButton	= this.btnDefault;
				this.CancelButton	= this.btnOtherBtn1;
				break;
			case MessageBoxButtons.YesNo:
				this.DispControlButton(2);
				this.btnDefault.Text	= "はい(&Y)";
				this.btnOtherBtn1.Text	= "いいえ(&N)";

				this.btnDefault.DialogResult	= DialogResult.Yes;
				this.btnOtherBtn1.DialogResult	= DialogResult.No;

				this.AcceptButton	= this.btnDefault;
				this.CancelButton	= this.btnOtherBtn1;
				this._sound			= SystemSounds.Asterisk;
				break;
			case MessageBoxButtons.YesNoCancel:
				this.DispControlButton(3);
				this.btnDefault.Text	= "はい(&Y)";
				this.btnOtherBtn1.Text	= "いいえ(&N)";
				this.btnOtherBtn2.Text	= "キャンセル";
	
					this.btnDefault.DialogResult		= DialogResult.Yes;
					this.btnOtherBtn1.DialogResult	= DialogResult.No;
					this.btnOtherBtn2.DialogResult	= DialogResult.Cancel;

					this.AcceptButton	= this.btnDefault;
					this.CancelButton	= this.btnOtherBtn2;
				break;
		}
		switch (icon) {
			case MessageBoxIcon.Asterisk:
				// ToBitmap creates a new bitmap for this form, which Dispose releases.
				this.picIcon.Image	= SystemIcons.Information.ToBitmap();
				this._sound			= SystemSounds.Asterisk;
				break;
			case MessageBoxIcon.Question:
				this.picIcon.Image	= SystemIcons.Question.ToBitmap();
				this._sound			= SystemSounds.Question;
				break;
			case MessageBoxIcon.Exclamation:
				this.picIcon.Image	= SystemIcons.Exclamation.ToBitmap();
				this._sound			= SystemSounds.Exclamation;
				break;
			case MessageBoxIcon.Hand:
				this.picIcon.Image	= SystemIcons.Error.ToBitmap();
				this._sound			= SystemSounds.Hand;
				break;
			case MessageBoxIcon.None:
			default:
				// With no icon, the picture box shrinks to a 20-pixel spacer with no margin,
				// replacing the 15+32+15 pixel icon column so the message keeps only a small
				// indent.
				this.picIcon.Image	= null;
				this.picIcon.Margin	= new Padding(0);
				this.picIcon.Width	= 20;
				this._sound			= null;
				break;
		}
		// The check box sits in the stretching first column of the button row, and the buttons
		// stay right-aligned whether or not it is shown.
		this.cbNoMsg.Visible	= viewNoMgs;
	}

	protected override void Dispose(Boolean disposing) {
		if (disposing && (this.components != null)) {
			this.components.Dispose();
		}
		// Releases the bitmap created in the constructor, which the picture box is holding.
		if (disposing && (this.picIcon.Image != null)) {
			this.picIcon.Image.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds a root table with a stretching message row over a 50-pixel button row. The message
	/// row holds the icon beside the label, and the button row holds the check box followed by
	/// three right-docked buttons in columns 1 to 3. The form sizes itself to this content and does
	/// no automatic scaling.
	/// </summary>
	private void InitializeComponent() {
		this.lblMessage = new System.Windows.Forms.Label();
		this.layout_root = new System.Windows.Forms.TableLayoutPanel();
		this.layoutMsg = new System.Windows.Forms.TableLayoutPanel();
		this.picIcon = new System.Windows.Forms.PictureBox();
		this.layoutBtn = new System.Windows.Forms.TableLayoutPanel();
		this.btnButton3 = new System.Windows.Forms.Button();
		this.btnButton2 = new System.Windows.Forms.Button();
		this.btnButton1 = new System.Windows.Forms.Button();
		this.cbNoMsg = new System.Windows.Forms.CheckBox();
		this.layout_root.SuspendLayout();
		this.layoutMsg.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
		this.layoutBtn.SuspendLayout();
		this.SuspendLayout();
		// 
		// lblMessage
		// 
		this.lblMessage.AutoSize = true;
		this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
		this.lblMessage.Location = new System.Drawing.Point(62, 15);
		this.lblMessage.Margin = new System.Windows.Forms.Padding(0, 15, 15, 15);
		this.lblMessage.Name = "lblMessage";
		this.lblMessage.Size = new System.Drawing.Size(511, 36);
		this.lblMessage.TabIndex = 0;
		this.lblMessage.Text = "Message";
		this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// layout_root
		// 
		this.layout_root.AutoSize = true;
		this.layout_root.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.layout_root.ColumnCount = 1;
		this.layout_root.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.layout_root.Controls.Add(this.layoutMsg, 0, 0);
		this.layout_root.Controls.Add(this.layoutBtn, 0, 1);
		this.layout_root.Dock = System.Windows.Forms.DockStyle.Fill;
		this.layout_root.Location = new System.Drawing.Point(0, 0);
		this.layout_root.Margin = new System.Windows.Forms.Padding(0);
		this.layout_root.Name = "layout_root";
		this.layout_root.RowCount = 2;
		this.layout_root.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.layout_root.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
		this.layout_root.Size = new System.Drawing.Size(594, 122);
		this.layout_root.TabIndex = 0;
		// 
		// layoutMsg
		// 
		this.layoutMsg.AutoSize = true;
		this.layoutMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.layoutMsg.ColumnCount = 2;
		this.layoutMsg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.layoutMsg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.layoutMsg.Controls.Add(this.lblMessage, 1, 0);
		this.layoutMsg.Controls.Add(this.picIcon, 0, 0);
		this.layoutMsg.Dock = System.Windows.Forms.DockStyle.Fill;
		this.layoutMsg.Location = new System.Drawing.Point(3, 3);
		this.layoutMsg.Name = "layoutMsg";
		this.layoutMsg.RowCount = 1;
		this.layoutMsg.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.layoutMsg.Size = new System.Drawing.Size(588, 66);
		this.layoutMsg.TabIndex = 1;
		// 
		// picIcon
		// 
		this.picIcon.Dock = System.Windows.Forms.DockStyle.Fill;
		this.picIcon.Location = new System.Drawing.Point(15, 15);
		this.picIcon.Margin = new System.Windows.Forms.Padding(15);
		this.picIcon.Name = "picIcon";
		this.picIcon.Size = new System.Drawing.Size(32, 36);
		this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.picIcon.TabIndex = 6;
		this.picIcon.TabStop = false;
		// 
		// layoutBtn
		// 
		this.layoutBtn.AutoSize = true;
		this.layoutBtn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.layoutBtn.BackColor = System.Drawing.SystemColors.Control;
		this.layoutBtn.ColumnCount = 4;
		this.layoutBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.layoutBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.layoutBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.layoutBtn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.layoutBtn.Controls.Add(this.btnButton3, 3, 0);
		this.layoutBtn.Controls.Add(this.btnButton2, 2, 0);
		this.layoutBtn.Controls.Add(this.btnButton1, 1, 0);
		this.layoutBtn.Controls.Add(this.cbNoMsg, 0, 0);
		this.layoutBtn.Dock = System.Windows.Forms.DockStyle.Fill;
		this.layoutBtn.Location = new System.Drawing.Point(3, 75);
		this.layoutBtn.Name = "layoutBtn";
		this.layoutBtn.RowCount = 1;
		this.layoutBtn.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.layoutBtn.Size = new System.Drawing.Size(588, 44);
		this.layoutBtn.TabIndex = 0;
		// 
		// btnButton3
		// 
		this.btnButton3.AutoSize = true;
		this.btnButton3.Dock = System.Windows.Forms.DockStyle.Right;
		this.btnButton3.Location = new System.Drawing.Point(486, 12);
		this.btnButton3.Margin = new System.Windows.Forms.Padding(3, 12, 12, 12);
		this.btnButton3.Name = "btnDefault";
		this.btnButton3.Size = new System.Drawing.Size(90, 25);
		this.btnButton3.TabIndex = 3;
		this.btnButton3.Text = "OK";
		// 
		// btnButton2
		// 
		this.btnButton2.AutoSize = true;
		this.btnButton2.Dock = System.Windows.Forms.DockStyle.Right;
		this.btnButton2.Location = new System.Drawing.Point(390, 12);
		this.btnButton2.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
		this.btnButton2.Name = "btnOtherBtn1";
		this.btnButton2.Size = new System.Drawing.Size(90, 25);
		this.btnButton2.TabIndex = 2;
		this.btnButton2.Text = "キャンセル";
		// 
		// btnButton1
		// 
		this.btnButton1.AutoSize = true;
		this.btnButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnButton1.Dock = System.Windows.Forms.DockStyle.Right;
		this.btnButton1.Location = new System.Drawing.Point(294, 12);
		this.btnButton1.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
		this.btnButton1.Name = "btnOtherBtn2";
		this.btnButton1.Size = new System.Drawing.Size(90, 25);
		this.btnButton1.TabIndex = 1;
		this.btnButton1.Text = "いいえ(&N)";
		// 
		// cbNoMsg
		// 
		this.cbNoMsg.AutoSize = true;
		this.cbNoMsg.Dock = System.Windows.Forms.DockStyle.Left;
		this.cbNoMsg.Location = new System.Drawing.Point(20, 6);
		this.cbNoMsg.Margin = new System.Windows.Forms.Padding(20, 6, 15, 3);
		this.cbNoMsg.Name = "cbNoMsg";
		this.cbNoMsg.Size = new System.Drawing.Size(215, 40);
		this.cbNoMsg.TabIndex = 0;
		this.cbNoMsg.Text = "このメッセージを二度と表示しない(&D)";
		this.cbNoMsg.UseVisualStyleBackColor = true;
		// 
		// MessageBoxForm
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.AutoSize = true;
		this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.ClientSize = new System.Drawing.Size(594, 122);
		this.ControlBox = false;
		this.Controls.Add(this.layout_root);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmMessageBox";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "note";
		this.Load += new System.EventHandler(this.frmMessageBox_Load);
		this.layout_root.ResumeLayout(false);
		this.layout_root.PerformLayout();
		this.layoutMsg.ResumeLayout(false);
		this.layoutMsg.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
		this.layoutBtn.ResumeLayout(false);
		this.layoutBtn.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	/// <summary>
	/// Returns false when the box was hidden, because it starts unchecked and the user cannot reach
	/// it.
	/// </summary>
	public Boolean IsRememberChecked() {
		return this.cbNoMsg.Checked;
	}

	/// <summary>
	/// Playing the sound in Load makes it sound as the dialog appears rather than when the form is
	/// constructed.
	/// </summary>
	private void frmMessageBox_Load(Object sender, EventArgs e) {
		if (this._sound != null) {
			this._sound.Play();
		}
	}

	/// <summary>表示するボタン数を指定します。</summary>
	/// <param name="countBtn">1以上３以下を指定。 その他の内容が指定された場合は何もしません</param>
	private void DispControlButton(Int32 countBtn) {
		// Buttons fill columns 1 to 3 from left to right, so the default role always goes to the
		// leftmost visible button. For example, a count of 2 shows btnButton2 as the default and
		// btnButton3 as the other button. Any other count changes nothing.
		switch (countBtn) {
			case 1:
				this.btnButton1.Visible = false;
				this.btnButton2.Visible = false;
				this.btnButton3.Visible = true;

				this.btnDefault	 = this.btnButton3;
				this.btnOtherBtn1  = null;
				this.btnOtherBtn2  = null;
				break;
			case 2:
				this.btnButton1.Visible = false;
				this.btnButton2.Visible = true;
				this.btnButton3.Visible = true;

				this.btnDefault	 = this.btnButton2;
				this.btnOtherBtn1  = this.btnButton3;
				this.btnOtherBtn2  = null;
				break;
			case 3:
				this.btnButton1.Visible = true;
				this.btnButton2.Visible = true;
				this.btnButton3.Visible = true;

				this.btnDefault	 = this.btnButton1;
				this.btnOtherBtn1  = this.btnButton2;
				this.btnOtherBtn2  = this.btnButton3;
				break;
		}
	}
}
