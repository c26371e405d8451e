/*
 * UI tests that drive MainForm through its boxes, menus and buttons, then check the match list,
 * detail, replacement and preview boxes after each change. Each test runs inside Ui.Run and starts
 * a fresh form through Start. Results are read back right after a Text assignment or a menu click,
 * with no separate execute step.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class MatchTests
{
	/// <summary>
	/// The source is set before the pattern, so the pattern box's text change runs the match with
	/// the source already in place.
	/// </summary>
	private static MainForm Start(string pattern, string source)
	{
		Ui.Reset();
		MainForm main = Ui.Start();
		Ui.Box(main, "rtb_OrgStr").Text = source;
		Ui.Box(main, "rtb_RegEx").Text = pattern;
		return main;
	}

	[Fact]
	public void TypingListsMatchesWithGroupsAndHighlightsThem()
	{
		Ui.Run(delegate
		{
			MainForm main = Start(@"(\w+)@(\w+)", "mail foo@bar and baz@qux");
			Assert.Equal("foo@bar\nbaz@qux\n", Ui.Box(main, "rtb_Matches").Text);
			Assert.Contains("2", Ui.Box(main, "rtb_ExeResult_L").Text);
			string detail = Ui.Box(main, "rtb_ExeResult").Text;
			// foo@bar begins at index 5 of "mail foo@bar and baz@qux" and spans 7 characters.
			Assert.Contains("位置 5, 長さ 7: foo@bar", detail);
			Assert.Contains("グループ 2: qux", detail);
			RichTextBox preview = Ui.Box(main, "rtb_MatchesPreview_R");
			Assert.Equal("mail foo@bar and baz@qux", preview.Text);
			// Index 6 is the first o of foo, inside the match, so it must be red; index 1 is the a
			// of mail, outside any match.
			preview.Select(6, 1);
			Assert.Equal(Color.Red.ToArgb(), preview.SelectionColor.ToArgb());
			preview.Select(1, 1);
			Assert.NotEqual(Color.Red.ToArgb(), preview.SelectionColor.ToArgb());
		});
	}

	[Fact]
	public void ReplaceFirstOrAll()
	{
		Ui.Run(delegate
		{
			MainForm main = Start(@"(\w+)@(\w+)", "foo@bar baz@qux");
			Ui.Box(main, "rtb_RepStr").Text = "$2.$1";
			Assert.Equal("bar.foo qux.baz", Ui.Box(main, "rtb_ReplacedStr").Text);
			Assert.Contains("2", Ui.Box(main, "rtb_ReplacedStr_L").Text);
			Ui.Find<RadioButton>(main, "rbtn_ReplaceFirst").Checked = true;
			// With ReplaceFirst only the leftmost match becomes bar.foo, and baz@qux stays as it
			// was.
			Assert.Equal("bar.foo baz@qux", Ui.Box(main, "rtb_ReplacedStr").Text);
			Assert.Contains("1", Ui.Box(main, "rtb_ReplacedStr_L").Text);
		});
	}

	[Fact]
	public void OptionsChangeTheMatch()
	{
		Ui.Run(delegate
		{
			MainForm main = Start("^a.b$", "A\nB\na-b");
			// Without Multiline, ^ and $ anchor the whole string and A is upper case, so nothing
			// matches; with Multiline, the line a-b matches. Adding IgnoreCase and Singleline lets
			// . cross the newline, so A\nB matches as one hit and a-b as another. Dropping
			// Multiline and IgnoreCase again fails at the leading A.
			Assert.Equal("", Ui.Box(main, "rtb_Matches").Text);
			Ui.Menu(main, "ts_MultilineM").PerformClick();
			Assert.Equal("a-b\n", Ui.Box(main, "rtb_Matches").Text);
			Ui.Menu(main, "ts_IgnoreCaseM").PerformClick();
			Ui.Menu(main, "ts_SinglelineM").PerformClick();
			Assert.Equal("A\nB\na-b\n", Ui.Box(main, "rtb_Matches").Text);
			Ui.Menu(main, "ts_MultilineM").PerformClick();
			Ui.Menu(main, "ts_IgnoreCaseM").PerformClick();
			Assert.Equal("", Ui.Box(main, "rtb_Matches").Text);
		});
	}

	[Fact]
	public void ExecuteRunsWithCountdownAndKeepsThePreviousPattern()
	{
		Ui.Run(delegate
		{
			MainForm main = Start("a+", "caab");
			Ui.Menu(main, "ts_ExecuteM").PerformClick();
			Ui.Box(main, "rtb_RegEx").Text = "b";
			Ui.Menu(main, "ts_ExecuteM").PerformClick();
			Assert.Equal("a+", Ui.Box(main, "rtb_PrevSrchPtn").Text);
			Assert.Equal("b\n", Ui.Box(main, "rtb_Matches").Text);
			Ui.Find<Button>(main, "btn_PrevSrchPtn").PerformClick();
			Assert.Equal("a+", Ui.Box(main, "rtb_RegEx").Text);
			Assert.Equal("b", Ui.Box(main, "rtb_PrevSrchPtn").Text);
			Assert.Equal("aa\n", Ui.Box(main, "rtb_Matches").Text);
			Ui.Box(main, "rtb_RepStr").Text = "x";
			Ui.Box(main, "rtb_NextRepPtn").Text = "y";
			Ui.Find<Button>(main, "btn_NextRepPtn").PerformClick();
			Assert.Equal("y", Ui.Box(main, "rtb_RepStr").Text);
			// Replacing a+ with y turns caab into cyb.
			Assert.Equal("cyb", Ui.Box(main, "rtb_ReplacedStr").Text);
		});
	}

	[Fact]
	public void F5KeepsTheKeyboardOnTheBox()
	{
		Ui.Run(delegate
		{
			MainForm main = Start("an", "banana");
			RichTextBox box = Ui.Box(main, "rtb_RegEx");
			Assert.True(box.Focus());
			// 0x100 is the Windows WM_KEYDOWN message.
			Message f5 = Message.Create(box.Handle, 0x100, (System.IntPtr)Keys.F5, System.IntPtr.Zero);
			Assert.True(box.PreProcessMessage(ref f5));
			Assert.True(box.Focused);
		});
	}

	[Fact]
	public void CopyMatchesCopyPreviewAndClear()
	{
		Ui.Run(delegate
		{
			MainForm main = Start("o+", "foo boo");
			Ui.Menu(main, "ts_CopyMatchesM").PerformClick();
			Assert.Equal("oo\noo\n", Clipboard.GetText());
			Ui.Box(main, "rtb_MatchesPreview_R").ContextMenuStrip.Items[0].PerformClick();
			Assert.Equal("foo boo", Clipboard.GetText());
			Ui.Menu(main, "ts_ClearM").PerformClick();
			Assert.Equal("", Ui.Box(main, "rtb_RegEx").Text + Ui.Box(main, "rtb_OrgStr").Text + Ui.Box(main, "rtb_Matches").Text + Ui.Box(main, "rtb_ExeResult_L").Text);
		});
	}

	[Fact]
	public void BadOrRefusedPatternIsReportedAndEmptyPatternClears()
	{
		Ui.Run(delegate
		{
			MainForm main = Start("o", "foo");
			Ui.Box(main, "rtb_RegEx").Text = "(o";
			Assert.NotEqual("", Ui.Box(main, "rtb_ExeResult_L").Text);
			Assert.Equal("", Ui.Box(main, "rtb_Matches").Text + Ui.Box(main, "rtb_ReplacedStr").Text + Ui.Box(main, "rtb_MatchesPreview_R").Text);
			Ui.Box(main, "rtb_RegEx").Text = "o";
			Ui.Menu(main, "ts_EcmaScriptM").PerformClick();
			Assert.Equal("o\no\n", Ui.Box(main, "rtb_Matches").Text);
			// Regex rejects ECMAScript combined with Singleline, so this pair must show an error
			// and empty the match list.
			Ui.Menu(main, "ts_SinglelineM").PerformClick();
			Assert.NotEqual("", Ui.Box(main, "rtb_ExeResult_L").Text);
			Assert.Equal("", Ui.Box(main, "rtb_Matches").Text);
			Ui.Box(main, "rtb_RegEx").Text = "";
			Assert.Equal("", Ui.Box(main, "rtb_ExeResult_L").Text + Ui.Box(main, "rtb_Matches").Text);
		});
	}
}
