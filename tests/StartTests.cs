/*
 * Covers the start dialog that MainForm's constructor shows and the mode it leaves in
 * SessionState.TH_CheckPassType: S after the shown trial code is accepted, C after Cancel, and R
 * after Cancel once the stored SD lies 40 days back.
 */
using System.Windows.Forms;
using Xunit;

public class StartTests
{
	[Fact]
	public void TrialCodeOpensMainWindowAfterWrongCodeIsRefused()
	{
		Ui.Reset();
		Ui.Run(delegate
		{
			string refusal = null;
			Ui.Expect(delegate (Form dialog)
			{
				// A wrong code opens a refusal box from inside this step, which takes the second
				// queued handler, while this dialog stays open.
				Ui.Find<TextBox>(dialog, "textBoxRegistrationCode").Text = "1111-2222-3333";
				Ui.Find<Button>(dialog, "buttonOK").PerformClick();
				Assert.True(dialog.Visible);
				Ui.PassTrial(dialog);
			});
			Ui.Expect(delegate (Form box) { refusal = Ui.MessageOf(box); box.Close(); });
			Ui.Expect(Ui.Close);
			MainForm main = new MainForm();
			main.Show();
			Assert.Contains("not valid", refusal);
			Assert.Equal("S", SessionState.TH_CheckPassType);
			Assert.Equal("Page1", Ui.Find<ToolStrip>(main, "ts_MainTools").Items.Find("cb_MoveTo", false)[0].Text);
			main.Close();
		});
	}

	[Fact]
	public void CancelRunsAsC()
	{
		Ui.Reset();
		Ui.Run(delegate
		{
			Ui.Expect(delegate (Form dialog) { dialog.CancelButton.PerformClick(); });
			MainForm main = new MainForm();
			Assert.Equal("C", SessionState.TH_CheckPassType);
			Assert.Equal("Page1", AppState.pages[0].Name);
		});
	}

	[Fact]
	public void ExpiredTrialRefusesTheCodeAndRunsAsR()
	{
		Ui.Reset();
		RegexChk.AppSettings settings = new RegexChk.AppSettings();
		// With SD forty days back, even the shown code leaves the dialog open. Cancel then runs as
		// R, and the saved SD is kept.
		settings.SD = System.DateTime.Now.AddDays(-40).Ticks;
		AppState.settingsStore.SaveToFile(settings);
		Ui.Run(delegate
		{
			string told = null;
			Ui.Expect(delegate (Form dialog)
			{
				Ui.PassTrial(dialog);
				Assert.True(dialog.Visible);
				dialog.CancelButton.PerformClick();
			});
			Ui.Expect(delegate (Form box) { told = Ui.MessageOf(box); box.Close(); });
			MainForm main = new MainForm();
			Assert.Contains("expired", told);
			Assert.Equal("R", SessionState.TH_CheckPassType);
			Assert.Equal(settings.SD, AppState.settings.SD);
		});
	}
}
