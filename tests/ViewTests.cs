/*
 * Checks MainForm's edit commands on the focused box and on the box whose context menu was opened,
 * the font and color dialogs, word wrap, topmost, layout and language, and that these choices
 * survive a restart. Ui.Reset runs inside Ui.Run here, on the STA thread.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ViewTests
{
	[Fact]
	public void EditCommandsActOnTheFocusedBoxAndTheBoxOfTheContextMenu()
	{
		Ui.Run(delegate
		{
			Ui.Reset();
			MainForm main = Ui.Start();
			RichTextBox pattern = Ui.Box(main, "rtb_RegEx");
			RichTextBox source = Ui.Box(main, "rtb_OrgStr");
			pattern.Text = "abc";
			pattern.Focus();
			Ui.Menu(main, "ts_SelectAllM").PerformClick();
			// Cut after Select All empties the pattern box and puts abc on the clipboard; Undo and
			// Redo then swap the text back and forth.
			Ui.Menu(main, "ts_CutM").PerformClick();
			Assert.Equal("", pattern.Text);
			Assert.Equal("abc", Clipboard.GetText());
			Ui.Menu(main, "ts_UndoM").PerformClick();
			Assert.Equal("abc", pattern.Text);
			Ui.Menu(main, "ts_RedoM").PerformClick();
			Assert.Equal("", pattern.Text);
			// Context menu items act on the source box they were opened for, not on the focused
			// pattern box. TrimEnd allows for a trailing line end.
			Ui.OpenContextMenu(source).Items.Find("ts_PasteM", false)[0].PerformClick();
			Assert.Equal("abc", source.Text.TrimEnd());
			Ui.OpenContextMenu(source).Items.Find("ts_SelectAllM", false)[0].PerformClick();
			Assert.Equal(source.TextLength, source.SelectionLength);
			// The clipboard is set to zz first, so the copy is seen replacing it.
			Clipboard.SetText("zz");
			Ui.OpenContextMenu(source).Items.Find("ts_CopyM", false)[0].PerformClick();
			Assert.Equal("abc", Clipboard.GetText().TrimEnd());
		});
	}

	[Fact]
	public void UndoWithNothingToUndoAndPasteIntoReadOnlyBoxChangeNothing()
	{
		Ui.Run(delegate
		{
			Ui.Reset();
			MainForm main = Ui.Start();
			RichTextBox result = Ui.Box(main, "rtb_Matches");
			// The matches box is read-only: Undo with nothing to undo, Paste and Cut must all
			// leave it empty.
			result.Focus();
			Ui.Menu(main, "ts_UndoM").PerformClick();
			Clipboard.SetText("pasted");
			Ui.Menu(main, "ts_PasteM").PerformClick();
			Ui.Menu(main, "ts_CutM").PerformClick();
			Assert.Equal("", result.Text);
			Ui.Box(main, "rtb_RegEx").Text = "x";
			Ui.Box(main, "rtb_OrgStr").Text = "xx";
			result.Focus();
			Ui.Menu(main, "ts_SelectAllM").PerformClick();
			Ui.Menu(main, "ts_CutM").PerformClick();
			// Pattern x over xx lists two matches, one per line, and Cut after Select All leaves
			// that read-only text in place.
			Assert.Equal("x\nx\n", result.Text);
		});
	}

	[Fact]
	public void FontDialogSetsEveryBoxAndTheSettings()
	{
		Ui.Run(delegate
		{
			Ui.Reset();
			MainForm main = Ui.Start();
			Ui.Expect(delegate (Form dialog)
			{
				// The size list is the ListBox holding "14"; OK must apply it to the boxes, the
				// settings in memory and the saved file.
				ListBox sizes = Ui.All(dialog).OfType<ListBox>().First(list => list.Items.Contains("14"));
				sizes.SelectedItem = "14";
				Ui.Click(dialog, "OK");
			});
			Ui.Menu(main, "ts_FontM").PerformClick();
			Assert.Equal(14F, AppState.settings.FontSize);
			Assert.Equal(14F, Ui.Box(main, "rtb_OrgStr").Font.Size);
			Assert.Equal(14F, ((RegexChk.AppSettings)AppState.settingsStore.LoadFromFile()).FontSize);
		});
	}

	[Fact]
	public void ViewChoicesApplyAndSurviveARestart()
	{
		Ui.Run(delegate
		{
			Ui.Reset();
			MainForm main = Ui.Start();
			Color chosen = Color.Empty;
			Ui.Expect(delegate (Form dialog)
			{
				// Swatches are scanned in order, and the first whose internalcolor is neither
				// white nor red is clicked, so the chosen color differs from both.
				foreach (Control swatch in Ui.All(dialog).Where(c => c.GetType().Name == "SmallColorControl"))
				{
					chosen = (Color)swatch.GetType().GetField("internalcolor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(swatch);
					if (chosen.ToArgb() != Color.White.ToArgb() && chosen.ToArgb() != Color.Red.ToArgb())
					{
						Ui.Raise(swatch, "OnClick", EventArgs.Empty);
						break;
					}
				}
				Ui.Click(dialog, "OK");
			});
			Ui.Menu(main, "ts_ColorM").PerformClick();
			// Each toggle flips one state; the option layout turns splitContainer1 horizontal.
			Ui.Menu(main, "ts_WordWrapM").PerformClick();
			Ui.Menu(main, "ts_TopMostM").PerformClick();
			Ui.Menu(main, "ts_OptionLayoutM").PerformClick();
			Assert.True(Ui.Box(main, "rtb_OrgStr").WordWrap);
			Assert.True(main.TopMost);
			Assert.Equal(Orientation.Horizontal, Ui.Find<SplitContainer>(main, "splitContainer1").Orientation);
			Ui.Box(main, "rtb_RegEx").Text = "b";
			Ui.Box(main, "rtb_OrgStr").Text = "abc";
			RichTextBox preview = Ui.Box(main, "rtb_MatchesPreview_R");
			// Pattern b over abc matches index 1, and that character in the preview must carry the
			// chosen color.
			preview.Select(1, 1);
			Assert.Equal(chosen.ToArgb(), preview.SelectionColor.ToArgb());
			// The bounds are set just before closing; the new form is checked before Show and
			// again after.
			main.Bounds = new Rectangle(30, 40, 700, 500);
			main.Close();
			Ui.Expect(Ui.PassTrial);
			Ui.Expect(Ui.Close);
			main = new MainForm();
			Assert.True(Ui.Box(main, "rtb_OrgStr").WordWrap);
			Assert.True(main.TopMost);
			Assert.True(Ui.Menu(main, "ts_OptionLayoutM").Checked);
			Assert.Equal(Orientation.Horizontal, Ui.Find<SplitContainer>(main, "splitContainer1").Orientation);
			Assert.Equal(new Rectangle(30, 40, 700, 500), main.Bounds);
			main.Show();
			Ui.Box(main, "rtb_RegEx").Text = "b";
			Ui.Box(main, "rtb_OrgStr").Text = "abc";
			preview = Ui.Box(main, "rtb_MatchesPreview_R");
			preview.Select(1, 1);
			Assert.Equal(chosen.ToArgb(), preview.SelectionColor.ToArgb());
		});
	}

	[Fact]
	public void LanguageSwitchesBothWaysAndIsKept()
	{
		Ui.Run(delegate
		{
			Ui.Reset();
			MainForm main = Ui.Start();
			Assert.Equal("ファイル(&F)", Ui.Menu(main, "ts_FileM").Text);
			Ui.Menu(main, "ts_LangEnM").PerformClick();
			// English changes the menu, control and tool-tip texts and moves the check mark to
			// ts_LangEnM.
			Assert.Equal("&File", Ui.Menu(main, "ts_FileM").Text);
			Assert.Equal("Replace All", Ui.Find<RadioButton>(main, "rbtn_ReplaceAll").Text);
			Assert.Equal("Go back to the previous page", main.MainMenuStrip.Items.Find("btn_Back", false)[0].ToolTipText);
			Assert.True(Ui.Menu(main, "ts_LangEnM").Checked);
			Assert.False(Ui.Menu(main, "ts_LangJaM").Checked);
			main.Close();
			Ui.Expect(Ui.PassTrial);
			Ui.Expect(Ui.Close);
			main = new MainForm();
			// The English choice survives the restart, and switching back to Japanese restores the
			// Japanese texts.
			Assert.Equal("Go to", main.MainMenuStrip.Items.Find("l_MoveTo", false)[0].Text);
			Ui.Menu(main, "ts_LangJaM").PerformClick();
			Assert.Equal("すべて置換", Ui.Find<RadioButton>(main, "rbtn_ReplaceAll").Text);
			Assert.Equal("前のページに戻ります", main.MainMenuStrip.Items.Find("btn_Back", false)[0].ToolTipText);
		});
	}
}
