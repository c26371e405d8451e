/*
 * Implements the main window's commands for a regex tester that keeps several named pages of
 * pattern, replacement and source text in the shared AppState.pages array, with AppState.pageIndex
 * marking the page on screen. MovePage first writes the boxes back into the current page with
 * StorePage, then LoadPage fills the boxes from the new page and reruns the match. Back and
 * forward histories hold page indices and are cleared whenever ShowPages redisplays a changed page
 * order. RunRegex builds the Regex with the checked options and timeout and runs it inline or on a
 * worker thread behind CountdownForm, and ShowResults fills the result boxes. View choices persist
 * to the ini file, while pages and font settings persist through the stores.
 */
using RegexChk;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

sealed partial class MainForm : Form
{
	/// <summary>
	/// Page indices to return to, newest last; MovePage appends the page being left and
	/// MoveInHistory pops from the end. The indices become stale when pages are reordered, which is
	/// why ShowPages clears both lists.
	/// </summary>
	private List<int> backHistory = new List<int>();
	private List<int> forwardHistory = new List<int>();
	/// <summary>
	/// Array copy of the page order as first loaded or opened; it holds the same page objects, so
	/// CmResetSwapper can find them again by reference.
	/// </summary>
	private AppDataPage[] loadedOrder;
	/// <summary>
	/// Pattern of the last explicit run or page load; CmExecute compares it with the pattern box to
	/// decide whether the old pattern moves into the previous-pattern box.
	/// </summary>
	private string executedRegEx = string.Empty;
	private Color highlightColor = Color.Red;
	private WindowLayoutStore windowLayoutStore = new WindowLayoutStore();

	/// <summary>
	/// 設定とページを読み込み、試用版の確認画面を表示します。
	/// </summary>
	private void InitializeSettings()
	{
		// A null settings load falls back to defaults, and a null or empty page list becomes one
		// page named Page1, so pageIndex 0 is valid afterwards.
		AppState.settings = (AppSettings)AppState.settingsStore.LoadFromFile() ?? new AppSettings();
		AppState.pages = (AppDataPage[])AppState.pagesStore.LoadFromFile();
		if (AppState.pages == null || AppState.pages.Length == 0)
		{
			AppState.pages = new AppDataPage[] { new AppDataPage() };
			AppState.pages[0].Name = "Page1";
		}
		AppState.pageIndex = 0;
		// 登録コードはこのソースにはありません。誰にも分からない値を渡すので、登録は常に拒否されます。
		TrialDialog trialDialog = new TrialDialog(Environment.UserName, Guid.NewGuid().ToString(), 12, new DateTime(AppState.settings.SD), 30, Application.StartupPath + "\\RegexChk.lic", 16);
		// The outcome becomes a one-letter session flag: S when registered or the dialog returns
		// OK, R when the first run was more than 30 days ago, otherwise C. For example, a first
		// run 31 days ago without OK gives R. BuildEditMenu shows user regex commands only for S.
		if (trialDialog.IsRegistered() || trialDialog.ShowDialog() == DialogResult.OK)
		{
			SessionState.TH_CheckPassType = "S";
		}
		else if (trialDialog.GetFirstRunDate().AddDays(30) < DateTime.Now)
		{
			SessionState.TH_CheckPassType = "R";
		}
		else
		{
			SessionState.TH_CheckPassType = "C";
		}
		// The first-run date is written back as ticks into settings.SD, and that value is what the
		// dialog receives on the next start.
		AppState.settings.SD = trialDialog.GetFirstRunDate().Ticks;
		AppState.settingsStore.SaveToFile(AppState.settings);
		trialDialog.Dispose();
	}

	/// <summary>
	/// 各メニューの区切り (ToolButton) を、名前の元になった項目の後に入れます。
	/// </summary>
	private void InitializeToolButtons()
	{
		this.ts_OpenTB = this.AddToolButton(this.ts_OpenM, "ts_OpenTB");
		this.ts_SaveAsTB = this.AddToolButton(this.ts_SaveAsM, "ts_SaveAsTB");
		this.ts_ExecuteTB = this.AddToolButton(this.ts_ExecuteM, "ts_ExecuteTB");
		this.ts_ClearTB = this.AddToolButton(this.ts_ClearM, "ts_ClearTB");
		this.ts_TopMostTB = this.AddToolButton(this.ts_TopMostM, "ts_TopMostTB");
		this.ts_SwapPagesTB = this.AddToolButton(this.ts_SwapPagesM, "ts_SwapPagesTB");
		this.ts_MultilineTB = this.AddToolButton(this.ts_MultilineM, "ts_MultilineTB");
		this.ts_EcmaScriptTB = this.AddToolButton(this.ts_EcmaScriptM, "ts_EcmaScriptTB");
		this.ts_CultureInvariantTB = this.AddToolButton(this.ts_CultureInvariantM, "ts_CultureInvariantTB");
		this.ts_CheckNewVerTB = this.AddToolButton(this.ts_CheckNewVerM, "ts_CheckNewVerTB");
		this.ts_HelpTB = this.AddToolButton(this.ts_HelpRE_M, "ts_HelpTB");
	}

	/// <summary>
	/// The button is inserted right after item in the item's owning strip, so item must already
	/// have an Owner; an item at index 3 puts the button at index 4.
	/// </summary>
	private ToolButton AddToolButton(ToolStripItem item, string name)
	{
		ToolButton button = new ToolButton();
		button.Name = name;
		item.Owner.Items.Insert(item.Owner.Items.IndexOf(item) + 1, button);
		return button;
	}

	/// <summary>
	/// 読み込んだときのページ順を覚え、ページ選択ボックスを作り、最初のページを表示します。
	/// </summary>
	private void InitializeSwapper()
	{
		// Clone copies the array, not the pages, so later reorderings of AppState.pages leave
		// loadedOrder unchanged while edits to a page show in both.
		this.loadedOrder = (AppDataPage[])AppState.pages.Clone();
		this.ShowPages();
	}

	/// <summary>
	/// ページの並びが変わった後に、履歴を消し、ページ選択ボックスを作り直して AppState.pageIndex のページを表示します。
	/// </summary>
	private void ShowPages()
	{
		this.backHistory.Clear();
		this.forwardHistory.Clear();
		this.RebuildPageBox();
		this.LoadPage();
	}

	/// <summary>
	/// ini の表示設定、ウィンドウの位置と大きさ、言語、フォントと色を適用します。
	/// </summary>
	private void InitializeTheme()
	{
		// The color is stored as a decimal ARGB integer, with red's ARGB value as the default; a
		// non-numeric entry makes int.Parse throw.
		this.highlightColor = Color.FromArgb(int.Parse(this.iniFile.GetString("View", "Color", Color.Red.ToArgb().ToString())));
		this.ts_WordWrapM.Checked = this.iniFile.GetString("View", "WordWrap", "0") == "1";
		this.ts_TopMostM.Checked = this.iniFile.GetString("View", "TopMost", "0") == "1";
		this.ts_OptionLayoutM.Checked = this.iniFile.GetString("View", "Layout", "0") == "1";
		this.ts_LangEnM.Checked = this.iniFile.GetString("View", "Lang", "ja") == "en";
		this.ts_LangJaM.Checked = !this.ts_LangEnM.Checked;
		this.ApplyLanguage();
		this.windowLayoutStore.RestoreFormSize(this);
		this.windowLayoutStore.RestoreFormPosition(this);
		this.windowLayoutStore.RestoreWindowState(this);
		this.ApplyFont();
		// The final RunRegex(false) refreshes the results so the preview uses the highlight color
		// read above.
		this.RunRegex(false);
	}

	#region ページ

	private void RebuildPageBox()
	{
		this.pageNames = new string[AppState.pages.Length];
		for (int i = 0; i < AppState.pages.Length; i++)
		{
			this.pageNames[i] = AppState.pages[i].Name;
		}
		// isSwapping is raised while the combo box is refilled so that CmSelectedIndexChanged
		// ignores the programmatic selection instead of moving the page and recording history.
		this.isSwapping = true;
		this.ts_PageSelecterCB.Items.Clear();
		this.ts_PageSelecterCB.Items.AddRange(this.pageNames);
		this.ts_PageSelecterCB.SelectedIndex = AppState.pageIndex;
		this.isSwapping = false;
	}

	/// <summary>
	/// 入力欄の文字列を表示中のページに書き戻します。
	/// </summary>
	private void StorePage()
	{
		AppDataPage page = AppState.pages[AppState.pageIndex];
		page.Pattern_A_1 = this.rtb_RegEx.Text;
		page.Pattern_A_2 = this.rtb_RepStr.Text;
		page.SrcText = this.rtb_OrgStr.Text;
		page.Pattern_A_3 = this.rtb_PrevSrchPtn.Text;
		page.Pattern_A_4 = this.rtb_NextRepPtn.Text;
	}

	/// <summary>
	/// AppState.pageIndex のページを入力欄に表示し、実行します。
	/// </summary>
	private void LoadPage()
	{
		AppDataPage page = AppState.pages[AppState.pageIndex];
		// autoExecute is off while the five boxes are filled, so CmTextChanged does not rerun the
		// match once per box; the single RunRegex at the end does it.
		this.autoExecute = false;
		this.rtb_RegEx.Text = page.Pattern_A_1;
		this.rtb_RepStr.Text = page.Pattern_A_2;
		this.rtb_OrgStr.Text = page.SrcText;
		this.rtb_PrevSrchPtn.Text = page.Pattern_A_3;
		this.rtb_NextRepPtn.Text = page.Pattern_A_4;
		this.autoExecute = true;
		// The first five entries of GetTextBoxes take the page's read-only flag; RunRegex treats
		// entries from index 5 on as result boxes and clears them.
		for (int i = 0; i < 5; i++)
		{
			this.GetTextBoxes()[i].ReadOnly = page.ReadOnly;
		}
		this.btn_PrevSrchPtn.Enabled = !page.ReadOnly;
		this.btn_NextRepPtn.Enabled = !page.ReadOnly;
		this.Text = Application.ProductName + " - " + page.Name;
		this.isSwapping = true;
		this.ts_PageSelecterCB.SelectedIndex = AppState.pageIndex;
		this.isSwapping = false;
		this.ts_MoveBack.Enabled = this.backHistory.Count > 0;
		this.ts_MoveForward.Enabled = this.forwardHistory.Count > 0;
		// Loading a page counts as running its pattern, so a later CmExecute moves this pattern
		// into the previous-pattern box only if the user has changed it since.
		this.executedRegEx = page.Pattern_A_1;
		this.RunRegex(false);
	}

	/// <summary>
	/// 指定ページに移動します。record が真なら今のページを戻る履歴に積みます。
	/// </summary>
	private void MovePage(int index, bool record)
	{
		// History is recorded only for user moves to a different page, and recording clears the
		// forward list. StorePage must run before pageIndex changes so the edits go into the page
		// being left.
		if (record && index != AppState.pageIndex)
		{
			this.backHistory.Add(AppState.pageIndex);
			this.forwardHistory.Clear();
		}
		this.StorePage();
		AppState.pageIndex = index;
		this.LoadPage();
	}

	/// <summary>
	/// ページの並びを変え、表示中のページを追いかけます。
	/// </summary>
	private void ReorderPages(AppDataPage[] pages)
	{
		this.StorePage();
		AppDataPage current = AppState.pages[AppState.pageIndex];
		AppState.pages = pages;
		// The current page is found by reference in the new order; if it is absent, IndexOf gives
		// -1 and Math.Max falls back to page 0.
		AppState.pageIndex = Math.Max(0, Array.IndexOf(pages, current));
		this.ShowPages();
	}

	private void CmMoveBack(object sender, EventArgs e)
	{
		this.MoveInHistory(this.backHistory, this.forwardHistory);
	}

	private void CmMoveForward(object sender, EventArgs e)
	{
		this.MoveInHistory(this.forwardHistory, this.backHistory);
	}

	/// <summary>
	/// 履歴 from の最後のページに移り、今のページを履歴 to に積みます。
	/// </summary>
	private void MoveInHistory(List<int> from, List<int> to)
	{
		// Example: back holds [0, 2] while page 4 is shown; going back pops 2, pushes 4 onto
		// forward and moves to page 2 without recording, leaving back as [0].
		if (from.Count > 0)
		{
			int index = from[from.Count - 1];
			from.RemoveAt(from.Count - 1);
			to.Add(AppState.pageIndex);
			this.MovePage(index, false);
		}
	}

	private void CmMoveNext(object sender, EventArgs e)
	{
		// Wraps around: with 3 pages, next from index 2 goes to (2 + 1) % 3 = 0.
		this.MovePage((AppState.pageIndex + 1) % AppState.pages.Length, true);
	}

	private void CmSelectedIndexChanged(object sender, EventArgs e)
	{
		// SelectedIndex is -1 while the box is cleared; that and programmatic changes under
		// isSwapping are ignored.
		if (!this.isSwapping && this.ts_PageSelecterCB.SelectedIndex >= 0)
		{
			this.selectedPageIndex = this.ts_PageSelecterCB.SelectedIndex;
			this.MovePage(this.selectedPageIndex, true);
		}
	}

	/// <summary>
	/// ボックスの幅は 250 のまま、一覧だけを一番長いページ名に合わせて広げます。
	/// </summary>
	private void CmStopSizeChange(object sender, EventArgs e)
	{
		int width = this.ts_PageSelecterCB.Width;
		foreach (string name in this.pageNames)
		{
			// Each name's rendered width plus 20 pixels of margin is compared, and the list never
			// becomes narrower than the box itself.
			width = Math.Max(width, TextRenderer.MeasureText(name, this.ts_PageSelecterCB.Font).Width + 20);
		}
		this.ts_PageSelecterCB.DropDownWidth = width;
	}

	private void CmNewPage(object sender, EventArgs e)
	{
		using (InputForm inputForm = new InputForm())
		{
			// Cancel or an empty name adds nothing.
			if (inputForm.ShowDialog(this) != DialogResult.OK || inputForm.GetText().Length == 0)
			{
				return;
			}
			List<AppDataPage> pages = new List<AppDataPage>(AppState.pages);
			AppDataPage page = new AppDataPage();
			page.Name = inputForm.GetText();
			pages.Add(page);
			AppState.pages = pages.ToArray();
			// The box is rebuilt before MovePage so that the new last index exists when LoadPage
			// selects it in the combo box.
			this.RebuildPageBox();
			this.MovePage(pages.Count - 1, true);
		}
	}

	private void CmDeletePage(object sender, EventArgs e)
	{
		// At least one page must remain, because pageIndex must always point at a page.
		if (AppState.pages.Length == 1)
		{
			this.ShowMessage("最後のページは削除できません。", MessageBoxIcon.Exclamation);
			return;
		}
		// The ini flag DeletePage=1 is written when the user ticks the remember box and answers
		// Yes, and it skips this confirmation from then on.
		if (this.iniFile.GetString("Message", "DeletePage", "0") != "1")
		{
			using (MessageBoxForm messageBox = new MessageBoxForm("ページ「" + AppState.pages[AppState.pageIndex].Name + "」を削除しますか？", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, true))
			{
				if (messageBox.ShowDialog(this) != DialogResult.Yes)
				{
					return;
				}
				if (messageBox.IsRememberChecked())
				{
					this.iniFile.WriteString("Message", "DeletePage", "1");
				}
			}
		}
		List<AppDataPage> pages = new List<AppDataPage>(AppState.pages);
		pages.RemoveAt(AppState.pageIndex);
		AppState.pages = pages.ToArray();
		// The index stays put and now shows the following page, unless the last page was deleted;
		// for example, deleting index 2 of 3 leaves 2 pages and index 1.
		AppState.pageIndex = Math.Min(AppState.pageIndex, pages.Count - 1);
		this.ShowPages();
	}

	private void CmPageProperty(object sender, EventArgs e)
	{
		// Edits in the boxes are stored before the dialog opens, because LoadPage afterwards
		// overwrites the boxes from the page.
		this.StorePage();
		using (PageEditDialog pageEditDialog = new PageEditDialog())
		{
			if (pageEditDialog.ShowDialog(this) == DialogResult.OK && pageEditDialog.IsChanged())
			{
				this.RebuildPageBox();
				this.LoadPage();
			}
		}
	}

	private void CmSwapPages(object sender, EventArgs e)
	{
		using (PageSelectForm pageSelectForm = new PageSelectForm())
		{
			if (pageSelectForm.ShowDialog(this) == DialogResult.OK)
			{
				// Both entries are read from the unchanged original and written into the copy, so
				// the second assignment does not see the first; equal indices leave the order
				// unchanged.
				AppDataPage[] pages = (AppDataPage[])AppState.pages.Clone();
				pages[pageSelectForm.GetPage1Index()] = AppState.pages[pageSelectForm.GetPage2Index()];
				pages[pageSelectForm.GetPage2Index()] = AppState.pages[pageSelectForm.GetPage1Index()];
				this.ReorderPages(pages);
			}
		}
	}

	/// <summary>
	/// 読み込んだときの順に戻します。その後に追加したページは後ろに並べます。
	/// </summary>
	private void CmResetSwapper(object sender, EventArgs e)
	{
		// First come the pages from the loaded order that still exist, in that order, then any
		// page not in it, in current order; deleted pages drop out. Example: loaded [A,B,C] and
		// current [C,D,A] give [A,C,D].
		List<AppDataPage> pages = new List<AppDataPage>();
		foreach (AppDataPage page in this.loadedOrder)
		{
			if (Array.IndexOf(AppState.pages, page) >= 0)
			{
				pages.Add(page);
			}
		}
		foreach (AppDataPage page in AppState.pages)
		{
			if (!pages.Contains(page))
			{
				pages.Add(page);
			}
		}
		this.ReorderPages(pages.ToArray());
	}

	#endregion

	#region ファイル

	private void CmOpen(object sender, EventArgs e)
	{
		using (OpenFileDialog openFileDialog = new OpenFileDialog())
		{
			openFileDialog.Filter = "XML (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
			if (openFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// A file that does not load as a non-empty page array is rejected and the current
			// pages stay. The current page is not stored first, so edits in the boxes are replaced
			// by the opened set.
			AppDataPage[] pages = (AppDataPage[])new SerializedSetting(typeof(AppDataPage[]), openFileDialog.FileName).LoadFromFile();
			if (pages == null || pages.Length == 0)
			{
				this.ShowMessage("ページセットのファイルではありません。\n" + openFileDialog.FileName, MessageBoxIcon.Hand);
				return;
			}
			AppState.pages = pages;
			AppState.pageIndex = 0;
			this.lastFilePath = openFileDialog.FileName;
			// InitializeSwapper resets loadedOrder to the opened order, and ShowPages clears the
			// history.
			this.InitializeSwapper();
		}
	}

	private void CmSave(object sender, EventArgs e)
	{
		this.StorePage();
		// An empty lastFilePath means no file has been opened or saved as, so the default pages
		// store is used.
		SerializedSetting store = this.lastFilePath.Length == 0 ? AppState.pagesStore : new SerializedSetting(typeof(AppDataPage[]), this.lastFilePath);
		if (!store.SaveToFile(AppState.pages))
		{
			this.ShowMessage("保存できませんでした。\n" + this.lastFilePath, MessageBoxIcon.Hand);
		}
	}

	private void CmSaveAs(object sender, EventArgs e)
	{
		using (SaveFileDialog saveFileDialog = new SaveFileDialog())
		{
			saveFileDialog.Filter = "XML (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.lastFilePath = saveFileDialog.FileName;
				this.CmSave(sender, e);
			}
		}
	}

	private void CmExit(object sender, EventArgs e)
	{
		this.Close();
	}

	/// <summary>
	/// The box contents are stored first so the last edits reach the pages file before settings and
	/// window layout are saved.
	/// </summary>
	private void CmFormClosing(object sender, FormClosingEventArgs e)
	{
		this.StorePage();
		AppState.pagesStore.SaveToFile(AppState.pages);
		AppState.settingsStore.SaveToFile(AppState.settings);
		this.windowLayoutStore.SaveWindowState(this);
		this.windowLayoutStore.SaveFormPosition(this);
		this.windowLayoutStore.SaveFormSize(this);
	}

	#endregion

	#region 実行

	private RegexOptions GetRegexOptions()
	{
		RegexOptions options = RegexOptions.None;
		// Only menu entries whose Tag is a RegexOptions value count; checked ones are ORed
		// together, so checking Multiline and CultureInvariant gives both flags.
		foreach (ToolStripItem item in this.ts_OptionM.DropDownItems)
		{
			if (item.Tag is RegexOptions && ((MenuEntry)item).Checked)
			{
				options |= (RegexOptions)item.Tag;
			}
		}
		return options;
	}

	private void CmTextChanged(object sender, EventArgs e)
	{
		// Runs only when one of the three inputs differs from what the last run used, so changes
		// to other boxes or repeated events do not rerun.
		if (this.autoExecute && (this.rtb_RegEx.Text != this.lastRegEx || this.rtb_OrgStr.Text != this.lastOrgStr || this.rtb_RepStr.Text != this.lastRepStr))
		{
			this.RunRegex(false);
		}
	}

	/// <summary>
	/// オプションや置換の仕方が変わったので実行し直します。
	/// </summary>
	private void CmRerun(object sender, EventArgs e)
	{
		this.RunRegex(false);
	}

	/// <summary>
	/// 明示的な実行です。前回実行したパターンと違えば、前回のパターンを前回の検索パターン欄に移します。
	/// </summary>
	private void CmExecute(object sender, EventArgs e)
	{
		if (this.executedRegEx.Length > 0 && this.executedRegEx != this.rtb_RegEx.Text)
		{
			this.rtb_PrevSrchPtn.Text = this.executedRegEx;
		}
		this.executedRegEx = this.rtb_RegEx.Text;
		this.RunRegex(true);
	}

	/// <summary>
	/// 検索パターンを対象文字列に適用し、結果欄を埋めます。明示的な実行は CountdownForm を出して別スレッドで実行します。
	/// </summary>
	private void RunRegex(bool explicitRun)
	{
		this.lastRegEx = this.rtb_RegEx.Text;
		this.lastOrgStr = this.rtb_OrgStr.Text;
		this.lastRepStr = this.rtb_RepStr.Text;
		// Result boxes are cleared first, so an empty pattern, a bad pattern or a timeout leaves
		// them empty.
		for (int i = 5; i < this.GetTextBoxes().Length; i++)
		{
			this.GetTextBoxes()[i].Clear();
		}
		if (this.lastRegEx.Length == 0)
		{
			return;
		}
		Regex regex;
		try
		{
			// An invalid pattern throws ArgumentException here and its message goes to the result
			// label; a Timeout setting of zero or less lands in the same catch, since
			// ArgumentOutOfRangeException derives from ArgumentException.
			regex = new Regex(this.lastRegEx, this.GetRegexOptions(), TimeSpan.FromSeconds(AppState.settings.Timeout));
		}
		catch (ArgumentException ex)
		{
			this.rtb_ExeResult_L.Text = ex.Message;
			return;
		}
		string source = this.lastOrgStr;
		string replacement = this.lastRepStr;
		// A count of -1 makes Replace replace every match, and 1 replaces only the first.
		int count = this.rbtn_ReplaceAll.Checked ? -1 : 1;
		Match[] matches = null;
		string replaced = null;
		Exception error = null;
		// The delegate writes its results into captured locals and sets matches last, so matches
		// stays null if anything inside throws or if the worker has not finished when the
		// countdown closes.
		System.Threading.ThreadStart work = delegate
		{
			try
			{
				MatchCollection matchCollection = regex.Matches(source);
				Match[] found = new Match[matchCollection.Count];
				// CopyTo forces the lazy MatchCollection to find every match here, inside the
				// timed and guarded delegate.
				matchCollection.CopyTo(found, 0);
				replaced = regex.Replace(source, replacement, count);
				matches = found;
			}
			catch (Exception ex)
			{
				error = ex;
			}
		};
		if (explicitRun)
		{
			this.RunWithCountdown(work);
		}
		else
		{
			work();
		}
		// A null matches with no error means the worker had not finished when the countdown
		// closed; that case and a regex timeout are both reported as a timeout of the configured
		// seconds.
		if (matches == null && (error == null || error is RegexMatchTimeoutException))
		{
			this.rtb_ExeResult_L.Text = "タイムアウトしました (" + AppState.settings.Timeout + " 秒)";
			return;
		}
		if (error != null)
		{
			this.rtb_ExeResult_L.Text = error.Message;
			return;
		}
		// The replaced count is every match when replacing all, otherwise 1 or 0; 4 matches give 4
		// or 1.
		this.ShowResults(regex, source, matches, replaced, count < 0 ? matches.Length : Math.Min(1, matches.Length));
	}

	/// <summary>
	/// work を別スレッドで実行し、終わるか制限時間に達するまで CountdownForm を表示します。
	/// </summary>
	private void RunWithCountdown(System.Threading.ThreadStart work)
	{
		// The worker starts from Shown, so it cannot close the form before ShowDialog is running.
		// It closes the form through BeginInvoke because it runs off the UI thread, and it checks
		// IsDisposed because the time-up handler may already have closed the form and Dispose may
		// have run.
		CountdownForm form = new CountdownForm(Application.ProductName, 0, AppState.settings.Timeout);
		System.Threading.Thread worker = new System.Threading.Thread(delegate ()
		{
			work();
			this.BeginInvoke((MethodInvoker)delegate
			{
				if (!form.IsDisposed)
				{
					form.Close();
				}
			});
		});
		// A background thread does not keep the process alive, so a match still running does not
		// hold up exit.
		worker.IsBackground = true;
		this.countdownForm = form;
		form.SetTimeUp(delegate { form.Close(); });
		form.Shown += delegate { worker.Start(); };
		form.ShowDialog(this);
		form.Dispose();
		// Mono では、ウィンドウマネージャが有効にする前に閉じた画面がキーボードのフォーカスを持ち去るので、取り戻します
		this.Focus();
	}

	private void ShowResults(Regex regex, string source, Match[] matches, string replaced, int replacedCount)
	{
		StringBuilder list = new StringBuilder();
		StringBuilder detail = new StringBuilder();
		for (int i = 0; i < matches.Length; i++)
		{
			Match match = matches[i];
			list.AppendLine(match.Value);
			detail.AppendLine("[" + (i + 1) + "] 位置 " + match.Index + ", 長さ " + match.Length + ": " + match.Value);
			// Group 0 is the whole match, so groups start at 1; GroupNameFromNumber gives a named
			// group's name and the number as text for unnamed ones.
			for (int g = 1; g < match.Groups.Count; g++)
			{
				detail.AppendLine("    グループ " + regex.GroupNameFromNumber(g) + ": " + match.Groups[g].Value);
			}
		}
		this.rtb_Matches.Text = list.ToString();
		this.rtb_ExeResult.Text = detail.ToString();
		this.rtb_ExeResult_L.Text = matches.Length + " 件マッチしました";
		this.rtb_ReplacedStr.Text = replaced;
		this.rtb_ReplacedStr_L.Text = replacedCount + " 件置換しました";
		if (this.showPreview)
		{
			// Drawing is suspended while each match is selected and recolored; the selection is
			// then reset to the start so no highlight selection remains.
			WindowRedraw.SuspendControlDrawing(this.rtb_MatchesPreview_R);
			this.rtb_MatchesPreview_R.Text = source;
			foreach (Match match in matches)
			{
				this.rtb_MatchesPreview_R.Select(match.Index, match.Length);
				this.rtb_MatchesPreview_R.SelectionColor = this.highlightColor;
			}
			this.rtb_MatchesPreview_R.Select(0, 0);
			WindowRedraw.ResumeControlDrawing(this.rtb_MatchesPreview_R);
		}
	}

	private void CmSwapPattern(object sender, EventArgs e)
	{
		// The previous-pattern button swaps the pattern box with the previous-pattern box; any
		// other sender swaps the replacement box with the next-replacement box.
		RichTextBox kept = sender == this.btn_PrevSrchPtn ? this.rtb_PrevSrchPtn : this.rtb_NextRepPtn;
		RichTextBox used = sender == this.btn_PrevSrchPtn ? this.rtb_RegEx : this.rtb_RepStr;
		string text = used.Text;
		used.Text = kept.Text;
		kept.Text = text;
	}

	private void CmCopyMatches(object sender, EventArgs e)
	{
		// Clipboard.SetText rejects an empty string, so copying is skipped when there is nothing.
		if (this.rtb_Matches.TextLength > 0)
		{
			Clipboard.SetText(this.rtb_Matches.Text);
		}
	}

	private void CmCopyPreview(object sender, EventArgs e)
	{
		if (this.rtb_MatchesPreview_R.TextLength > 0)
		{
			Clipboard.SetText(this.rtb_MatchesPreview_R.Text);
		}
	}

	private void CmClear(object sender, EventArgs e)
	{
		// Read-only pages are left untouched; only the three input boxes are cleared, with
		// autoExecute off so a single RunRegex follows.
		if (!AppState.pages[AppState.pageIndex].ReadOnly)
		{
			this.autoExecute = false;
			this.rtb_RegEx.Clear();
			this.rtb_RepStr.Clear();
			this.rtb_OrgStr.Clear();
			this.autoExecute = true;
			this.RunRegex(false);
		}
	}

	#endregion

	#region 編集

	/// <summary>
	/// メニュー項目が働く入力欄です。右クリックメニューなら開いた欄、そうでなければ手前の画面でフォーカスのある欄です。
	/// </summary>
	private static RichTextBox GetTargetBox(object sender)
	{
		// Climbs from a submenu item to its top-level item, whose Owner is either a context menu
		// or a strip on a form.
		ToolStripItem item = (ToolStripItem)sender;
		while (item.OwnerItem != null)
		{
			item = item.OwnerItem;
		}
		if (item.Owner is ContextMenuStrip)
		{
			return ((ContextMenuStrip)item.Owner).SourceControl as RichTextBox;
		}
		Control control = item.Owner.FindForm();
		// Follows ActiveControl through nested containers down to the focused control, which is
		// returned only if it is a RichTextBox.
		while (control is ContainerControl)
		{
			control = ((ContainerControl)control).ActiveControl;
		}
		return control as RichTextBox;
	}

	private void CmEditCommand(object sender, EventArgs e)
	{
		RichTextBox box = GetTargetBox(sender);
		if (box == null)
		{
			return;
		}
		// Dispatched by item name; unknown names do nothing, and cut and paste are refused on
		// read-only boxes.
		switch (((ToolStripItem)sender).Name)
		{
			case "ts_UndoM":
				box.Undo();
				break;
			case "ts_RedoM":
				box.Redo();
				break;
			case "ts_CutM":
				if (!box.ReadOnly)
				{
					box.Cut();
				}
				break;
			case "ts_CopyM":
				box.Copy();
				break;
			case "ts_PasteM":
				if (!box.ReadOnly)
				{
					box.Paste();
				}
				break;
			case "ts_SelectAllM":
				box.SelectAll();
				break;
		}
	}

	/// <summary>
	/// 右クリックメニューを作り直します。編集コマンドの後に、"S" のときだけユーザ定義正規表現を並べます。
	/// </summary>
	private void BuildEditMenu()
	{
		this.cms_Edit.Items.Clear();
		// Copies edit menu entries up to and including Select All; entries after it are not placed
		// on the context menu.
		foreach (ToolStripItem item in this.ts_EditM.DropDownItems)
		{
			this.cms_Edit.Items.Add(((MenuEntry)item).DeepClone(false));
			if (item == this.ts_SelectAllM)
			{
				break;
			}
		}
		if (SessionState.TH_CheckPassType == "S" && AppState.settings.RegexUserCommands != null && AppState.settings.RegexUserCommands.Length > 0)
		{
			this.cms_Edit.Items.Add(new ToolStripSeparator());
			foreach (AppRegexUserCommand command in AppState.settings.RegexUserCommands)
			{
				MenuEntry entry = new MenuEntry();
				// The menu shows the description, or the pattern itself when none is set; the
				// pattern travels in Tag for CmInsertUserRegex.
				entry.Text = string.IsNullOrEmpty(command.Description) ? command.Pattern : command.Description;
				entry.Tag = command.Pattern;
				entry.Click += new EventHandler(this.CmInsertUserRegex);
				this.cms_Edit.Items.Add(entry);
			}
		}
		this.cms_MatchesPreview.Items.Clear();
		this.cms_MatchesPreview.Items.Add(this.ts_CopyPreviewM.DeepClone(false));
	}

	private void CmInsertUserRegex(object sender, EventArgs e)
	{
		RichTextBox box = GetTargetBox(sender);
		if (box != null && !box.ReadOnly)
		{
			// Replaces the selection in the target box with the stored pattern, or inserts at the
			// caret when nothing is selected.
			box.SelectedText = (string)((ToolStripItem)sender).Tag ?? string.Empty;
		}
	}

	private void CmOpenViewer(object sender, EventArgs e)
	{
		// The button decides which box is edited; the viewer's text is written back only on OK
		// after an actual edit.
		RichTextBox box = sender == this.btn_RegEx ? this.rtb_RegEx : this.rtb_OrgStr;
		using (TextViewerForm viewer = new TextViewerForm(new MenuEntry[] { this.ts_EditM.DeepClone(true) }, this.cms_Edit, box.Text))
		{
			viewer.Text = ((Button)sender).Text;
			if (viewer.ShowDialog(this) == DialogResult.OK && viewer.IsEdited())
			{
				box.Text = viewer.GetText();
			}
		}
	}

	#endregion

	#region 表示

	private void ApplyFont()
	{
		// One Font object is shared by all the text boxes.
		Font font = new Font(AppState.settings.FontName, AppState.settings.FontSize);
		foreach (RichTextBox box in this.GetTextBoxes())
		{
			box.Font = font;
		}
	}

	private void CmFont(object sender, EventArgs e)
	{
		using (FontDialog fontDialog = new FontDialog())
		{
			fontDialog.Font = new Font(AppState.settings.FontName, AppState.settings.FontSize);
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
			{
				AppState.settings.FontName = fontDialog.Font.Name;
				AppState.settings.FontSize = fontDialog.Font.Size;
				AppState.settingsStore.SaveToFile(AppState.settings);
				this.ApplyFont();
			}
		}
	}

	private void CmColor(object sender, EventArgs e)
	{
		using (ColorDialog colorDialog = new ColorDialog())
		{
			colorDialog.Color = this.highlightColor;
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.highlightColor = colorDialog.Color;
				this.iniFile.WriteString("View", "Color", this.highlightColor.ToArgb().ToString());
				this.RunRegex(false);
			}
		}
	}

	private void CmWordWrap(object sender, EventArgs e)
	{
		foreach (RichTextBox box in this.GetTextBoxes())
		{
			box.WordWrap = this.ts_WordWrapM.Checked;
		}
		this.iniFile.WriteString("View", "WordWrap", this.ts_WordWrapM.Checked ? "1" : "0");
	}

	private void CmTopMost(object sender, EventArgs e)
	{
		this.TopMost = this.ts_TopMostM.Checked;
		this.iniFile.WriteString("View", "TopMost", this.ts_TopMostM.Checked ? "1" : "0");
	}

	private void CmLayout(object sender, EventArgs e)
	{
		this.splitContainer1.Orientation = this.ts_OptionLayoutM.Checked ? Orientation.Horizontal : Orientation.Vertical;
		this.iniFile.WriteString("View", "Layout", this.ts_OptionLayoutM.Checked ? "1" : "0");
	}

	private void CmLanguage(object sender, EventArgs e)
	{
		// The clicked item decides the language, and the two items always end in opposite states.
		this.ts_LangEnM.Checked = sender == this.ts_LangEnM;
		this.ts_LangJaM.Checked = !this.ts_LangEnM.Checked;
		this.iniFile.WriteString("View", "Lang", this.ts_LangEnM.Checked ? "en" : "ja");
		this.ApplyLanguage();
	}

	/// <summary>
	/// メニュー、ラベル、ボタン、ツールチップの文字列を、選んだ言語のリソースから設定します。
	/// </summary>
	private void ApplyLanguage()
	{
		Resources.SetCulture(new CultureInfo(this.ts_LangEnM.Checked ? "en" : "ja"));
		List<ToolStripItem> items = new List<ToolStripItem>();
		foreach (ToolStripItem item in this.ts_MainTools.Items)
		{
			items.Add(item);
		}
		// The list grows while it is walked, so the loop reaches every nested drop-down item. Each
		// item takes its text from the resource named after it and its tooltip from the name plus
		// _ToolTip. SetText calls each setter at once, while i still holds the current index.
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i] is ToolStripMenuItem)
			{
				foreach (ToolStripItem child in ((ToolStripMenuItem)items[i]).DropDownItems)
				{
					items.Add(child);
				}
			}
			this.SetText(items[i].Name, delegate (string text) { items[i].Text = text; });
			this.SetText(items[i].Name + "_ToolTip", delegate (string text) { items[i].ToolTipText = text; });
		}
		List<Control> controls = new List<Control>();
		controls.Add(this.splitContainer1);
		// The same growing-list walk covers the control tree under splitContainer1; only labels
		// and buttons get resource text.
		for (int i = 0; i < controls.Count; i++)
		{
			foreach (Control child in controls[i].Controls)
			{
				controls.Add(child);
			}
			if (controls[i] is Label || controls[i] is ButtonBase)
			{
				this.SetText(controls[i].Name, delegate (string text) { controls[i].Text = text; });
			}
		}
		// Context menus are rebuilt last, from the menu items as they now read.
		this.BuildEditMenu();
	}

	private void SetText(string name, Action<string> setter)
	{
		// A null result means there is no resource for that name, and the item keeps its current
		// text.
		string text = Resources.GetResourceManager().GetString(name, Resources.GetCulture());
		if (text != null)
		{
			setter(text);
		}
	}

	#endregion

	#region 設定とヘルプ

	private void CmSettings(object sender, EventArgs e)
	{
		using (SettingsForm settingsForm = new SettingsForm())
		{
			settingsForm.ShowDialog(this);
			// The edit menu is rebuilt after a settings change because it lists the user regex
			// commands from the settings.
			if (settingsForm.GetSettingsChanged())
			{
				this.BuildEditMenu();
			}
		}
	}

	private void CmShowTextFile(object sender, EventArgs e)
	{
		// The menu item's Tag names a file in the directory of the assembly holding MainForm.
		string path = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), (string)((ToolStripItem)sender).Tag);
		if (!File.Exists(path))
		{
			this.ShowMessage("ファイルが見つかりません。\n" + path, MessageBoxIcon.Exclamation);
			return;
		}
		using (TextViewerForm viewer = new TextViewerForm(new MenuEntry[] { this.ts_EditM.DeepClone(true) }, this.cms_Edit, File.ReadAllText(path)))
		{
			// Ampersands marking access keys in the menu text are removed for the window title.
			viewer.Text = ((ToolStripItem)sender).Text.Replace("&", string.Empty);
			viewer.SetReadOnly();
			viewer.ShowDialog(this);
		}
	}

	private void CmAbout(object sender, EventArgs e)
	{
		using (AboutForm aboutForm = new AboutForm())
		{
			aboutForm.ShowDialog(this);
		}
	}

	private void CmCheckNewVer(object sender, EventArgs e)
	{
		// The update address comes from the ini file and defaults to an empty string.
		new UpdateChecker(this.iniFile.GetString("Update", "Url", string.Empty), Encoding.UTF8).CheckForUpdate(Application.ProductName);
	}

	private void ShowMessage(string message, MessageBoxIcon icon)
	{
		using (MessageBoxForm messageBox = new MessageBoxForm(message, Application.ProductName, MessageBoxButtons.OK, icon, false))
		{
			messageBox.ShowDialog(this);
		}
	}

	#endregion
}
