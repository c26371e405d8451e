/*
 * Drives MainForm's page handling through its toolbar and menus on the STA thread that Ui.Run
 * provides. StartWithPages writes three pages (P1/a, P2/b, P3/c) to the page store and then starts
 * through the trial dialog. Each test queues its dialog handlers with Ui.Expect before the click
 * that opens the dialog, because queued handlers are handed to modal dialogs in the order the
 * dialogs appear. Assertions read back the controls and also AppState.pages or the files in the
 * stores.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RegexChk;
using Xunit;

public class PageTests
{
	/// <summary>
	/// Builds a page whose source text is "src " plus its name, so the source box shows which page
	/// is loaded; for P1 it reads "src P1".
	/// </summary>
	private static AppDataPage Page(string name, string pattern)
	{
		AppDataPage page = new AppDataPage();
		page.Name = name;
		page.Pattern_A_1 = pattern;
		page.SrcText = "src " + name;
		return page;
	}

	/// <summary>appDataPages.bin に 3 ページを置いてから起動します。</summary>
	private static MainForm StartWithPages()
	{
		// Reset runs first to delete files from an earlier run, and the page file is written after
		// it, so the new MainForm finds these three pages.
		Ui.Reset();
		AppState.pagesStore.SaveToFile(new AppDataPage[] { Page("P1", "a"), Page("P2", "b"), Page("P3", "c") });
		return Ui.Start();
	}

	private static ToolStripComboBox PageBox(MainForm main)
	{
		// Find with false looks only at the strip's top-level items, and [0] throws when no item
		// has that name.
		return (ToolStripComboBox)main.MainMenuStrip.Items.Find("cb_MoveTo", false)[0];
	}

	private static ToolStripItem Tool(MainForm main, string name)
	{
		return main.MainMenuStrip.Items.Find(name, false)[0];
	}

	[Fact]
	public void NextWrapsAndBackForwardFollowTheVisitedPages()
	{
		Ui.Run(delegate
		{
			MainForm main = StartWithPages();
			Assert.Equal("a", Ui.Box(main, "rtb_RegEx").Text);
			Assert.Equal("src P1", Ui.Box(main, "rtb_OrgStr").Text);
			Tool(main, "btn_Next").PerformClick();
			Assert.Equal("P2", PageBox(main).Text);
			Assert.Equal("b", Ui.Box(main, "rtb_RegEx").Text);
			Ui.Box(main, "rtb_RegEx").Text = "edited";
			// Selecting index 2 in the combo jumps straight to P3, and that jump also enters the
			// history that Back walks below.
			PageBox(main).SelectedIndex = 2;
			Assert.Equal("c", Ui.Box(main, "rtb_RegEx").Text);
			// From the last of three pages, Next wraps round to the first, so P1's pattern "a"
			// shows again.
			Tool(main, "btn_Next").PerformClick();
			Assert.Equal("a", Ui.Box(main, "rtb_RegEx").Text);
			// The history is P1, P2, P3, P1, so two Backs land on P2, whose edited pattern must
			// have been kept when the combo box left it.
			Tool(main, "btn_Back").PerformClick();
			Tool(main, "btn_Back").PerformClick();
			Assert.Equal("edited", Ui.Box(main, "rtb_RegEx").Text);
			// Forward moves one entry ahead again, to P3, and the window title must name the
			// current page.
			Tool(main, "btn_Forward").PerformClick();
			Assert.Equal("P3", PageBox(main).Text);
			Assert.Contains("P3", main.Text);
		});
	}

	[Fact]
	public void NewPageAsksTheTitleAndEmptyOrCancelAddsNone()
	{
		Ui.Run(delegate
		{
			MainForm main = StartWithPages();
			// The first TextBox in the title prompt receives the title before the accept button is
			// pressed.
			Ui.Expect(delegate (Form input) { Ui.All(input).OfType<TextBox>().First().Text = "Mine"; input.AcceptButton.PerformClick(); });
			Ui.Menu(main, "ts_NewPageM").PerformClick();
			Assert.Equal(4, AppState.pages.Length);
			Assert.Equal("Mine", PageBox(main).Text);
			Assert.Equal("", Ui.Box(main, "rtb_RegEx").Text);
			// Accepting an empty title and cancelling a typed title must both leave the page count
			// at four.
			Ui.Expect(delegate (Form input) { input.AcceptButton.PerformClick(); });
			Ui.Menu(main, "ts_NewPageM").PerformClick();
			Ui.Expect(delegate (Form input) { Ui.All(input).OfType<TextBox>().First().Text = "No"; input.CancelButton.PerformClick(); });
			Ui.Menu(main, "ts_NewPageM").PerformClick();
			Assert.Equal(4, AppState.pages.Length);
		});
	}

	[Fact]
	public void DeleteAsksUntilDontShowAgainAndKeepsTheLastPage()
	{
		Ui.Run(delegate
		{
			MainForm main = StartWithPages();
			// The first delete is answered No, so all three pages stay.
			Ui.Expect(delegate (Form box) { Ui.Click(box, "いいえ(&N)"); });
			Ui.Menu(main, "ts_DeletePageM").PerformClick();
			Assert.Equal(3, AppState.pages.Length);
			// Ticking the check box before Yes stops the question for later deletes, so the next
			// delete runs with no handler queued; a question shown there would fail the test as an
			// unexpected dialog.
			Ui.Expect(delegate (Form box) { Ui.All(box).OfType<CheckBox>().First().Checked = true; Ui.Click(box, "はい(&Y)"); });
			Ui.Menu(main, "ts_DeletePageM").PerformClick();
			Assert.Equal(new[] { "P2", "P3" }, AppState.pages.Select(p => p.Name));
			Assert.Equal("b", Ui.Box(main, "rtb_RegEx").Text);
			Ui.Menu(main, "ts_DeletePageM").PerformClick();
			Assert.Equal("P3", AppState.pages.Single().Name);
			string told = null;
			// With one page left, the delete is refused through a message box whose first Label
			// text is captured, and the last page stays.
			Ui.Expect(delegate (Form box) { told = Ui.All(box).OfType<Label>().First().Text; Ui.Click(box, "OK"); });
			Ui.Menu(main, "ts_DeletePageM").PerformClick();
			Assert.Contains("削除できません", told);
			Assert.Single(AppState.pages);
		});
	}

	[Fact]
	public void PropertiesRenameAndMakeThePageReadOnly()
	{
		Ui.Run(delegate
		{
			MainForm main = StartWithPages();
			Ui.Expect(delegate (Form dialog)
			{
				// textBox2 takes the new title, and rbtnReadOnly marks the page read-only.
				Ui.Find<TextBox>(dialog, "textBox2").Text = "Renamed";
				Ui.Find<RadioButton>(dialog, "rbtnReadOnly").Checked = true;
				dialog.AcceptButton.PerformClick();
			});
			Ui.Menu(main, "ts_PagePropertyM").PerformClick();
			Assert.Equal("Renamed", PageBox(main).Text);
			Assert.Contains("Renamed", main.Text);
			// Read-only covers both the pattern box and the source box, and Clear afterwards must
			// leave the pattern "a" in place.
			Assert.True(Ui.Box(main, "rtb_RegEx").ReadOnly);
			Assert.True(Ui.Box(main, "rtb_OrgStr").ReadOnly);
			Ui.Menu(main, "ts_ClearM").PerformClick();
			Assert.Equal("a", Ui.Box(main, "rtb_RegEx").Text);
		});
	}

	[Fact]
	public void SwapExchangesTwoPagesAndResetRestoresTheLoadedOrder()
	{
		Ui.Run(delegate
		{
			MainForm main = StartWithPages();
			Ui.Expect(delegate (Form dialog)
			{
				// Indexes 0 and 2 exchange P1 and P3, giving P3, P2, P1 in both AppState.pages and
				// the combo items.
				Ui.Find<ComboBox>(dialog, "cb_Page1").SelectedIndex = 0;
				Ui.Find<ComboBox>(dialog, "cb_Page2").SelectedIndex = 2;
				dialog.AcceptButton.PerformClick();
			});
			Ui.Menu(main, "ts_SwapPagesM").PerformClick();
			Assert.Equal(new[] { "P3", "P2", "P1" }, AppState.pages.Select(p => p.Name));
			Assert.Equal(new object[] { "P3", "P2", "P1" }, PageBox(main).Items.Cast<object>());
			// The selection follows the page, not its slot: P1 stays current, now at index 2,
			// still showing "a".
			Assert.Equal("P1", PageBox(main).Text);
			Assert.Equal("a", Ui.Box(main, "rtb_RegEx").Text);
			// ms_ResetSwapper restores the order the pages were loaded in.
			Ui.Menu(main, "ms_ResetSwapper").PerformClick();
			Assert.Equal(new[] { "P1", "P2", "P3" }, AppState.pages.Select(p => p.Name));
			Assert.Equal("P1", PageBox(main).Text);
		});
	}

	[Fact]
	public void SaveAsOpenAndSaveWithoutFile()
	{
		// A GUID in the name keeps this temporary file apart from any other file.
		string file = Path.Combine(Path.GetTempPath(), "regexchk-" + Guid.NewGuid().ToString("N") + ".xml");
		Ui.Run(delegate
		{
			MainForm main = StartWithPages();
			Ui.Box(main, "rtb_RegEx").Text = "saved";
			// With no file chosen yet, Save writes to the default page store, which is read back
			// here.
			Ui.Menu(main, "ts_SaveM").PerformClick();
			Assert.Equal("saved", ((AppDataPage[])AppState.pagesStore.LoadFromFile())[0].Pattern_A_1);
			Ui.Expect(delegate (Form dialog) { Ui.ChooseFile(dialog, file); });
			// After Save As, Save writes to the chosen XML file, so the default store still holds
			// "saved" while "later" goes to the file.
			Ui.Menu(main, "ts_SaveAsM").PerformClick();
			Ui.Box(main, "rtb_RegEx").Text = "later";
			Ui.Menu(main, "ts_SaveM").PerformClick();
			Assert.Equal("saved", ((AppDataPage[])AppState.pagesStore.LoadFromFile())[0].Pattern_A_1);
			main.Close();
			// The restart writes three fresh pages again, so "later" can only come back through
			// Open, which brings in all three saved pages.
			main = StartWithPages();
			Ui.Expect(delegate (Form dialog) { Ui.ChooseFile(dialog, file); });
			Ui.Menu(main, "ts_OpenM").PerformClick();
			Assert.Equal("later", Ui.Box(main, "rtb_RegEx").Text);
			Assert.Equal(3, PageBox(main).Items.Count);
		});
		File.Delete(file);
	}

	[Fact]
	public void FileThatIsNotAPageSetIsRefused()
	{
		string file = Path.Combine(Path.GetTempPath(), "regexchk-" + Guid.NewGuid().ToString("N") + ".xml");
		// A file whose root is not a page set must be rejected by Open.
		File.WriteAllText(file, "<AppSettings />");
		Ui.Run(delegate
		{
			MainForm main = StartWithPages();
			string told = null;
			Ui.Expect(delegate (Form dialog) { Ui.ChooseFile(dialog, file); });
			// Handlers are queued in the order the dialogs open: the file dialog first, then the
			// refusal box. The loaded pages and pattern must be left as they were.
			Ui.Expect(delegate (Form box) { told = Ui.All(box).OfType<Label>().First().Text; Ui.Click(box, "OK"); });
			Ui.Menu(main, "ts_OpenM").PerformClick();
			Assert.Contains("ページセット", told);
			Assert.Equal(3, AppState.pages.Length);
			Assert.Equal("a", Ui.Box(main, "rtb_RegEx").Text);
		});
		File.Delete(file);
	}

	[Fact]
	public void PagesAndTrialStartSurviveARestart()
	{
		Ui.Run(delegate
		{
			MainForm main = StartWithPages();
			// SD is read after the first start and must be unchanged after the restart.
			long firstRun = AppState.settings.SD;
			Ui.Box(main, "rtb_OrgStr").Text = "kept";
			main.Close();
			Ui.Expect(Ui.PassTrial);
			Ui.Expect(Ui.Close);
			// The second form is built with the same two handlers Ui.Start queues but is never
			// shown, so the kept source text must already be loaded by the constructor.
			main = new MainForm();
			Assert.Equal("kept", Ui.Box(main, "rtb_OrgStr").Text);
			Assert.Equal(firstRun, AppState.settings.SD);
		});
	}

	[Fact]
	public void BigEditorWritesBackOnOkOnly()
	{
		Ui.Run(delegate
		{
			MainForm main = StartWithPages();
			Ui.Expect(delegate (Form viewer)
			{
				// The big editor opened from btn_RegEx shows its first menu item; Cancel must
				// discard the typed "big".
				Assert.True(viewer.MainMenuStrip.Items[0].Available);
				Ui.All(viewer).OfType<RichTextBox>().First().Text = "big";
				Ui.Click(viewer, "キャンセル");
			});
			Ui.Find<Button>(main, "btn_RegEx").PerformClick();
			Assert.Equal("a", Ui.Box(main, "rtb_RegEx").Text);
			Ui.Expect(delegate (Form viewer)
			{
				RichTextBox box = Ui.All(viewer).OfType<RichTextBox>().First();
				box.Text = "big source";
				box.Focus();
				// Select All and Copy from the editor's own menu act on its focused box, checked
				// through the clipboard, and OK writes the text back to the source box.
				Ui.Items(viewer.MainMenuStrip.Items).First(item => item.Name == "ts_SelectAllM").PerformClick();
				Ui.Items(viewer.MainMenuStrip.Items).First(item => item.Name == "ts_CopyM").PerformClick();
				Assert.Equal("big source", Clipboard.GetText());
				Ui.Click(viewer, "OK");
			});
			Ui.Find<Button>(main, "btn_OrgStr").PerformClick();
			Assert.Equal("big source", Ui.Box(main, "rtb_OrgStr").Text);
		});
	}
}
