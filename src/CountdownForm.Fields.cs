/*
 * Holds the fields and constructor of a titled dialog whose Windows Forms timer sends ticks to
 * OnTimerTick, starting as soon as the form is built.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// 経過表示する画面です。
/// </summary>
public sealed partial class CountdownForm : Form
{
	private EventHandler timeUp;
	private int seconds;
	private int limit;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label lbl_Message;
	private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

	public CountdownForm(string title, int seconds, int limit)
	{
		this.InitializeComponent();
		this.timer.Tick += new EventHandler(this.OnTimerTick);
		this.Text = title;
		this.seconds = seconds;
		this.limit = limit;
		// The interval is in milliseconds, so 1000 gives one tick per second, and enabling the
		// timer here starts ticking before the form is shown.
		this.timer.Interval = 1000;
		this.timer.Enabled = true;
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
