/*
 * Shows a fixed dialog without a control box that counts elapsed seconds once per timer tick
 * against a limit. When the count reaches the limit it stops the timer and calls the handler given
 * to SetTimeUp, if one was set.
 */
using System;
using System.Windows.Forms;

public sealed partial class CountdownForm : Form
{
	/// <summary>
	/// 制限時間に達したときに呼ぶ処理を設定します。
	/// </summary>
	public void SetTimeUp(EventHandler handler)
	{
		this.timeUp = handler;
	}

	private void OnTimerTick(object sender, EventArgs e)
	{
		this.seconds++;
		this.lbl_Message.Text = "実行中です... " + this.seconds + " / " + this.limit + " 秒";
		if (this.seconds >= this.limit)
		{
			this.timer.Enabled = false;
			if (this.timeUp != null)
			{
				this.timeUp(this, EventArgs.Empty);
			}
		}
	}

	private void InitializeComponent()
	{
		this.lbl_Message = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// lbl_Message
		// 
		this.lbl_Message.Dock = System.Windows.Forms.DockStyle.Fill;
		this.lbl_Message.Name = "lbl_Message";
		this.lbl_Message.TabIndex = 0;
		this.lbl_Message.Text = "実行中です...";
		this.lbl_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// CountdownForm
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.ClientSize = new System.Drawing.Size(294, 77);
		this.ControlBox = false;
		this.Controls.Add(this.lbl_Message);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "CountdownForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.ResumeLayout(false);
	}
}
