/*
 * Exercises the settings dialog, user-defined regex entries, help viewers and the About box
 * through MainForm's menus. The Settings helper queues its handler before it clicks ts_SettingsM,
 * because Ui hands each modal dialog the next queued step. StoreUserRegexes writes a settings file
 * with two entries before the form starts, so those tests begin with known grid rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RegexChk;
using Xunit;

public class SettingsTests
{
	private static void Settings(MainForm main, Action<Form> step)
	{
		Ui.Expect(step);
		Ui.Menu(main, "ts_SettingsM").PerformClick();
	}

	private static DataGridView Grid(Form form)
	{
		return Ui.Find<DataGridView>(form, "dgvUserRegEx");
	}

	private static void StoreUserRegexes()
	{
		AppSettings settings = new AppSettings();
		AppRegexUserCommand first = new AppRegexUserCommand();
		first.Pattern = @"\d+";
		first.Description = "数字";
		// The second entry has no description, so the context menu shows its pattern "[a-z]+",
		// while the first entry shows its description.
		AppRegexUserCommand second = new AppRegexUserCommand();
		second.Pattern = "[a-z]+";
		settings.RegexUserCommands = new AppRegexUserCommand[] { first, second };
		AppState.settingsStore.SaveToFile(settings);
	}

	[Fact]
	public void TimeoutIsSavedAndUsedByTheNextMatch()
	{
		Ui.Reset();
		Ui.Run(delegate
		{
			MainForm main = Ui.Start();
			Settings(main, delegate (Form form)
			{
				Ui.Find<NumericUpDown>(form, "numTimeout").Value = 1;
				Ui.Click(form, "適用(&O)");
			});
			// The timeout is read back from the saved file, not only from memory.
			Assert.Equal(1, ((AppSettings)AppState.settingsStore.LoadFromFile()).Timeout);
			// Forty a's and a trailing "!" make (a+)+$ backtrack far beyond one second. The
			// timeout message appears as soon as the text changes and again after ts_ExecuteM, and
			// the matches box stays empty.
			Ui.Box(main, "rtb_OrgStr").Text = new string('a', 40) + "!";
			Ui.Box(main, "rtb_RegEx").Text = "(a+)+$";
			Assert.Equal("タイムアウトしました (1 秒)", Ui.Box(main, "rtb_ExeResult_L").Text);
			Ui.Menu(main, "ts_ExecuteM").PerformClick();
			Assert.Equal("タイムアウトしました (1 秒)", Ui.Box(main, "rtb_ExeResult_L").Text);
			Assert.Equal("", Ui.Box(main, "rtb_Matches").Text);
			Settings(main, delegate (Form form)
			{
				// 初期値 restores the defaults, which puts Timeout back to 5.
				Ui.Click(form, "初期値");
				Ui.Click(form, "適用(&O)");
			});
			Assert.Equal(5, AppState.settings.Timeout);
		});
	}

	[Fact]
	public void UserRegexesAreEditedAndInsertedFromTheContextMenu()
	{
		Ui.Reset();
		StoreUserRegexes();
		Ui.Run(delegate
		{
			MainForm main = Ui.Start();
			RichTextBox pattern = Ui.Box(main, "rtb_RegEx");
			Assert.Contains("数字", Ui.OpenContextMenu(pattern).Items.Cast<ToolStripItem>().Select(item => item.Text));
			Settings(main, delegate (Form form)
			{
				DataGridView grid = Grid(form);
				Assert.Equal(2, grid.Rows.Count);
				// With the current cell in row 0, 上へ has nothing above it and leaves \d+ first; 下へ
				// then moves it to row 1.
				grid.CurrentCell = grid.Rows[0].Cells[0];
				Ui.Click(form, "上へ");
				Assert.Equal(@"\d+", grid.Rows[0].Cells[0].Value);
				Ui.Click(form, "下へ");
				Assert.Equal(@"\d+", grid.Rows[1].Cells[0].Value);
				// With no selection, 削除 removes nothing; 追加 then adds a third row, which is filled
				// with x(?=y).
				grid.ClearSelection();
				Ui.Click(form, "削除");
				Assert.Equal(2, grid.Rows.Count);
				Ui.Click(form, "追加");
				grid.Rows[2].Cells[0].Value = "x(?=y)";
				Ui.Click(form, "適用(&O)");
			});
			ToolStripItem[] entries = Ui.OpenContextMenu(pattern).Items.Cast<ToolStripItem>().ToArray();
			// The last three context entries follow the new grid order: [a-z]+, then \d+ shown as
			// 数字, then x(?=y).
			Assert.Equal(new[] { "[a-z]+", "数字", "x(?=y)" }, entries.Skip(entries.Length - 3).Select(item => item.Text));
			pattern.Text = "^$";
			// The caret sits between ^ and $, and clicking the entry inserts its pattern there,
			// giving ^x(?=y)$.
			pattern.Select(1, 0);
			entries.Last().PerformClick();
			Assert.Equal("^x(?=y)$", pattern.Text);
		});
	}

	[Fact]
	public void UserRegexesAreLockedUnderC()
	{
		Ui.Reset();
		StoreUserRegexes();
		Ui.Run(delegate
		{
			// Cancelling the start dialog runs in mode C; the stored entries are then missing from
			// the context menu, and the settings group is disabled with an empty grid.
			Ui.Expect(delegate (Form dialog) { dialog.CancelButton.PerformClick(); });
			MainForm main = new MainForm();
			main.Show();
			Assert.DoesNotContain("数字", Ui.OpenContextMenu(Ui.Box(main, "rtb_RegEx")).Items.Cast<ToolStripItem>().Select(item => item.Text));
			Settings(main, delegate (Form form)
			{
				Assert.False(Ui.Find<GroupBox>(form, "gbUserRegEx").Enabled);
				Assert.Equal(0, Grid(form).Rows.Count);
				Ui.Click(form, "適用(&O)");
			});
			// Applying from the empty grid must not wipe the stored list: the file still holds
			// both entries.
			Assert.Equal(2, ((AppSettings)AppState.settingsStore.LoadFromFile()).RegexUserCommands.Length);
		});
	}

	[Fact]
	public void HelpTextsAreShownReadOnlyAndAMissingOneIsTold()
	{
		Ui.Reset();
		// README.md is looked for beside the assembly that defines MainForm.
		string readme = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "README.md");
		Ui.Run(delegate
		{
			MainForm main = Ui.Start();
			string shown = null;
			Ui.Expect(delegate (Form viewer)
			{
				RichTextBox box = Ui.All(viewer).OfType<RichTextBox>().First();
				shown = box.Text;
				Assert.True(box.ReadOnly);
				viewer.Close();
			});
			Ui.Menu(main, "ts_HelpRE_M").PerformClick();
			Assert.Contains("(?<name>abc)", shown);
			Ui.Expect(delegate (Form viewer) { shown = Ui.All(viewer).OfType<RichTextBox>().First().Text; viewer.Close(); });
			Ui.Menu(main, "ts_ReadmeM").PerformClick();
			Assert.Contains("# RegexChk", shown);
			File.Move(readme, readme + ".bak");
			try
			{
				Ui.Expect(delegate (Form box) { shown = Ui.All(box).OfType<Label>().First().Text; Ui.Click(box, "OK"); });
				Ui.Menu(main, "ts_ReadmeM").PerformClick();
			}
			finally
			{
				// The file is moved back in finally, even when the menu click throws, so later
				// runs still find README.md.
				File.Move(readme + ".bak", readme);
			}
			Assert.Contains("README.md", shown);
		});
	}

	[Fact]
	public void AboutShowsTheAssemblyAndUpdateCheckAnswers()
	{
		Ui.Reset();
		Ui.Run(delegate
		{
			MainForm main = Ui.Start();
			string[] texts = null;
			Ui.Expect(delegate (Form about)
			{
				texts = Ui.All(about).OfType<Label>().Select(label => label.Text).ToArray();
				// pb_AboutIcon must have no image.
				Assert.Null(Ui.Find<PictureBox>(about, "pb_AboutIcon").Image);
				Ui.Find<Button>(about, "btn_Close").PerformClick();
			});
			Ui.Menu(main, "ts_AboutM").PerformClick();
			Assert.Contains("RegexChk", texts);
			Assert.Contains("バージョン 1.0.0.0", texts);
			Assert.Contains("Copyright (C) RegexChk developers", texts);
			Assert.Contains(texts, text => text.Contains("正規表現"));
			string answer = null;
			// The update check answers with a message box, whose strings are read through
			// MessageOf and matched against the looked-up text.
			Ui.Expect(delegate (Form box) { answer = Ui.MessageOf(box); box.Close(); });
			Ui.Menu(main, "ts_CheckNewVerM").PerformClick();
			Assert.Contains(StringLookup.nt(686277174), answer);
		});
	}
}
