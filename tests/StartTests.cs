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
}
