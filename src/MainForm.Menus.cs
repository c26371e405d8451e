/*
 * Builds the whole menu bar. It creates every menu entry, groups the entries under File, Edit,
 * View, Option and Help, and gives each one its name, shortcut and click or check handler. Its
 * last step adds the five top menus to ts_MainTools. Captions are left empty here and filled in
 * later by InitializeTheme. ts_MainTools is created in InitializeComponent, so this method must
 * run after it; otherwise that field is still null when the menus are added. Several entries share
 * one handler, and the entry that fired reaches that handler only as the sender.
 */
using System.Windows.Forms;

sealed partial class MainForm : Form
{
	/// <summary>
	/// メニューを作ります。文字列は InitializeTheme がリソースから設定します。
	/// </summary>
	private void InitializeMenus()
	{
		// Every entry is created before any is configured, because the AddRange calls below read
		// fields from other groups, such as ts_LangJaM, which would otherwise still be null.
		this.ts_FileM = new MenuEntry();
		this.ts_OpenM = new MenuEntry();
		this.ts_SaveM = new MenuEntry();
		this.ts_SaveAsM = new MenuEntry();
		this.ts_NewPageM = new MenuEntry();
		this.ts_DeletePageM = new MenuEntry();
		this.ts_PagePropertyM = new MenuEntry();
		this.ts_ExitM = new MenuEntry();
		this.ts_EditM = new MenuEntry();
		this.ts_UndoM = new MenuEntry();
		this.ts_RedoM = new MenuEntry();
		this.ts_CutM = new MenuEntry();
		this.ts_CopyM = new MenuEntry();
		this.ts_PasteM = new MenuEntry();
		this.ts_SelectAllM = new MenuEntry();
		this.ts_CopyMatchesM = new MenuEntry();
		this.ts_CopyPreviewM = new MenuEntry();
		this.ts_ExecuteM = new MenuEntry();
		this.ts_ClearM = new MenuEntry();
		this.ts_ViewM = new MenuEntry();
		this.ts_FontM = new MenuEntry();
		this.ts_ColorM = new MenuEntry();
		this.ts_WordWrapM = new MenuEntry();
		this.ts_TopMostM = new MenuEntry();
		this.ts_LangM = new MenuEntry();
		this.ts_SwapPagesM = new MenuEntry();
		// ms_ResetSwapper is a plain ToolStripMenuItem rather than a MenuEntry, yet it sits in the
		// View menu beside MenuEntry items.
		this.ms_ResetSwapper = new System.Windows.Forms.ToolStripMenuItem();
		this.ts_OptionM = new MenuEntry();
		this.ts_IgnoreCaseM = new MenuEntry();
		this.ts_MultilineM = new MenuEntry();
		this.ts_SinglelineM = new MenuEntry();
		this.ts_ExplicitCaptureM = new MenuEntry();
		this.ts_IgnoreWhitespaceM = new MenuEntry();
		this.ts_RightToLeftM = new MenuEntry();
		this.ts_EcmaScriptM = new MenuEntry();
		this.ts_CultureInvariantM = new MenuEntry();
		this.ts_OptionLayoutM = new MenuEntry();
		this.ts_SettingsM = new MenuEntry();
		this.ts_HelpM = new MenuEntry();
		this.ts_HelpRE_M = new MenuEntry();
		this.ts_ReadmeM = new MenuEntry();
		this.ts_CheckNewVerM = new MenuEntry();
		this.ts_AboutM = new MenuEntry();
		this.ts_LangJaM = new MenuEntry();
		this.ts_LangEnM = new MenuEntry();
		// 
		// ts_FileM
		// 
		this.ts_FileM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ts_OpenM, this.ts_SaveM, this.ts_SaveAsM, this.ts_NewPageM, this.ts_DeletePageM, this.ts_PagePropertyM, this.ts_ExitM });
		// Only open, save and new page get shortcuts (Ctrl+O, Ctrl+S, Ctrl+N); the other File
		// entries are reached by mouse or menu navigation alone.
		this.ts_FileM.Name = "ts_FileM";
		this.ts_OpenM.Name = "ts_OpenM";
		this.ts_OpenM.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
		this.ts_OpenM.Click += new System.EventHandler(this.CmOpen);
		this.ts_SaveM.Name = "ts_SaveM";
		this.ts_SaveM.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
		this.ts_SaveM.Click += new System.EventHandler(this.CmSave);
		this.ts_SaveAsM.Name = "ts_SaveAsM";
		this.ts_SaveAsM.Click += new System.EventHandler(this.CmSaveAs);
		this.ts_NewPageM.Name = "ts_NewPageM";
		this.ts_NewPageM.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
		this.ts_NewPageM.Click += new System.EventHandler(this.CmNewPage);
		this.ts_DeletePageM.Name = "ts_DeletePageM";
		this.ts_DeletePageM.Click += new System.EventHandler(this.CmDeletePage);
		this.ts_PagePropertyM.Name = "ts_PagePropertyM";
		this.ts_PagePropertyM.Click += new System.EventHandler(this.CmPageProperty);
		this.ts_ExitM.Name = "ts_ExitM";
		this.ts_ExitM.Click += new System.EventHandler(this.CmExit);
		// 
		// ts_EditM
		// 
		this.ts_EditM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ts_UndoM, this.ts_RedoM, this.ts_CutM, this.ts_CopyM, this.ts_PasteM, this.ts_SelectAllM, this.ts_CopyMatchesM, this.ts_CopyPreviewM, this.ts_ExecuteM, this.ts_ClearM });
		this.ts_EditM.Name = "ts_EditM";
		this.ts_UndoM.Name = "ts_UndoM";
		this.ts_UndoM.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
		// All six standard edit entries go to the one CmEditCommand handler, which receives the
		// clicked entry as sender.
		this.ts_UndoM.Click += new System.EventHandler(this.CmEditCommand);
		this.ts_RedoM.Name = "ts_RedoM";
		this.ts_RedoM.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
		this.ts_RedoM.Click += new System.EventHandler(this.CmEditCommand);
		this.ts_CutM.Name = "ts_CutM";
		this.ts_CutM.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
		this.ts_CutM.Click += new System.EventHandler(this.CmEditCommand);
		this.ts_CopyM.Name = "ts_CopyM";
		this.ts_CopyM.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
		this.ts_CopyM.Click += new System.EventHandler(this.CmEditCommand);
		this.ts_PasteM.Name = "ts_PasteM";
		this.ts_PasteM.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
		this.ts_PasteM.Click += new System.EventHandler(this.CmEditCommand);
		this.ts_SelectAllM.Name = "ts_SelectAllM";
		this.ts_SelectAllM.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
		this.ts_SelectAllM.Click += new System.EventHandler(this.CmEditCommand);
		this.ts_CopyMatchesM.Name = "ts_CopyMatchesM";
		this.ts_CopyMatchesM.Click += new System.EventHandler(this.CmCopyMatches);
		this.ts_CopyPreviewM.Name = "ts_CopyPreviewM";
		this.ts_CopyPreviewM.Click += new System.EventHandler(this.CmCopyPreview);
		this.ts_ExecuteM.Name = "ts_ExecuteM";
		// F5 runs the match on demand. F5KeepsTheKeyboardOnTheBox checks that pressing it in the
		// pattern box is consumed as a shortcut and leaves focus in that box.
		// ExecuteRunsWithCountdownAndKeepsThePreviousPattern shows that each execution moves the
		// pattern that ran before into rtb_PrevSrchPtn.
		this.ts_ExecuteM.ShortcutKeys = System.Windows.Forms.Keys.F5;
		this.ts_ExecuteM.Click += new System.EventHandler(this.CmExecute);
		this.ts_ClearM.Name = "ts_ClearM";
		// Clear empties the pattern, source, match list and summary boxes, as
		// CopyMatchesCopyPreviewAndClear checks.
		this.ts_ClearM.Click += new System.EventHandler(this.CmClear);
		// 
		// ts_ViewM
		// 
		this.ts_ViewM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ts_FontM, this.ts_ColorM, this.ts_WordWrapM, this.ts_TopMostM, this.ts_LangM, this.ts_SwapPagesM, this.ms_ResetSwapper });
		this.ts_ViewM.Name = "ts_ViewM";
		this.ts_FontM.Name = "ts_FontM";
		this.ts_FontM.Click += new System.EventHandler(this.CmFont);
		this.ts_ColorM.Name = "ts_ColorM";
		this.ts_ColorM.Click += new System.EventHandler(this.CmColor);
		this.ts_WordWrapM.Name = "ts_WordWrapM";
		// CheckOnClick makes each click flip Checked. The handler is tied to CheckedChanged rather
		// than Click, so setting Checked from code also runs CmWordWrap; the same holds for the
		// top-most entry below.
		this.ts_WordWrapM.CheckOnClick = true;
		this.ts_WordWrapM.CheckedChanged += new System.EventHandler(this.CmWordWrap);
		this.ts_TopMostM.Name = "ts_TopMostM";
		this.ts_TopMostM.CheckOnClick = true;
		this.ts_TopMostM.CheckedChanged += new System.EventHandler(this.CmTopMost);
		// ts_LangM has no handler of its own; it only opens the language submenu filled at the end
		// of this method.
		this.ts_LangM.Name = "ts_LangM";
		this.ts_SwapPagesM.Name = "ts_SwapPagesM";
		this.ts_SwapPagesM.Click += new System.EventHandler(this.CmSwapPages);
		this.ms_ResetSwapper.Name = "ms_ResetSwapper";
		this.ms_ResetSwapper.Click += new System.EventHandler(this.CmResetSwapper);
		// 
		// ts_OptionM
		// 
		this.ts_OptionM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ts_IgnoreCaseM, this.ts_MultilineM, this.ts_SinglelineM, this.ts_ExplicitCaptureM, this.ts_IgnoreWhitespaceM, this.ts_RightToLeftM, this.ts_EcmaScriptM, this.ts_CultureInvariantM, this.ts_OptionLayoutM, this.ts_SettingsM });
		this.ts_OptionM.Name = "ts_OptionM";
		this.ts_IgnoreCaseM.Name = "ts_IgnoreCaseM";
		this.ts_IgnoreCaseM.CheckOnClick = true;
		// Each of the eight regular expression option entries carries its RegexOptions flag in Tag
		// and reruns the match through CmRerun whenever it is toggled. The flags are distinct
		// bits, so any set of checked entries can be combined with a bitwise OR into one
		// RegexOptions value. The tests show the effect: turning on ts_MultilineM lets ^a.b$ match
		// the last line of A, B, a-b. Regex rejects some combinations, for example ECMAScript with
		// Singleline, and the tests expect that case to show an error with an empty match list.
		this.ts_IgnoreCaseM.Tag = System.Text.RegularExpressions.RegexOptions.IgnoreCase;
		this.ts_IgnoreCaseM.CheckedChanged += new System.EventHandler(this.CmRerun);
		this.ts_MultilineM.Name = "ts_MultilineM";
		this.ts_MultilineM.CheckOnClick = true;
		this.ts_MultilineM.Tag = System.Text.RegularExpressions.RegexOptions.Multiline;
		this.ts_MultilineM.CheckedChanged += new System.EventHandler(this.CmRerun);
		this.ts_SinglelineM.Name = "ts_SinglelineM";
		this.ts_SinglelineM.CheckOnClick = true;
		this.ts_SinglelineM.Tag = System.Text.RegularExpressions.RegexOptions.Singleline;
		this.ts_SinglelineM.CheckedChanged += new System.EventHandler(this.CmRerun);
		this.ts_ExplicitCaptureM.Name = "ts_ExplicitCaptureM";
		this.ts_ExplicitCaptureM.CheckOnClick = true;
		this.ts_ExplicitCaptureM.Tag = System.Text.RegularExpressions.RegexOptions.ExplicitCapture;
		this.ts_ExplicitCaptureM.CheckedChanged += new System.EventHandler(this.CmRerun);
		this.ts_IgnoreWhitespaceM.Name = "ts_IgnoreWhitespaceM";
		this.ts_IgnoreWhitespaceM.CheckOnClick = true;
		this.ts_IgnoreWhitespaceM.Tag = System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
		this.ts_IgnoreWhitespaceM.CheckedChanged += new System.EventHandler(this.CmRerun);
		this.ts_RightToLeftM.Name = "ts_RightToLeftM";
		this.ts_RightToLeftM.CheckOnClick = true;
		this.ts_RightToLeftM.Tag = System.Text.RegularExpressions.RegexOptions.RightToLeft;
		this.ts_RightToLeftM.CheckedChanged += new System.EventHandler(this.CmRerun);
		this.ts_EcmaScriptM.Name = "ts_EcmaScriptM";
		this.ts_EcmaScriptM.CheckOnClick = true;
		this.ts_EcmaScriptM.Tag = System.Text.RegularExpressions.RegexOptions.ECMAScript;
		this.ts_EcmaScriptM.CheckedChanged += new System.EventHandler(this.CmRerun);
		this.ts_CultureInvariantM.Name = "ts_CultureInvariantM";
		this.ts_CultureInvariantM.CheckOnClick = true;
		this.ts_CultureInvariantM.Tag = System.Text.RegularExpressions.RegexOptions.CultureInvariant;
		this.ts_CultureInvariantM.CheckedChanged += new System.EventHandler(this.CmRerun);
		this.ts_OptionLayoutM.Name = "ts_OptionLayoutM";
		this.ts_OptionLayoutM.CheckOnClick = true;
		// ts_OptionLayoutM is the only checkable Option entry without a Tag, so code reading
		// option flags from Tag finds none on it; it goes to CmLayout instead of CmRerun.
		this.ts_OptionLayoutM.CheckedChanged += new System.EventHandler(this.CmLayout);
		this.ts_SettingsM.Name = "ts_SettingsM";
		this.ts_SettingsM.Click += new System.EventHandler(this.CmSettings);
		// 
		// ts_HelpM
		// 
		this.ts_HelpM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ts_HelpRE_M, this.ts_ReadmeM, this.ts_CheckNewVerM, this.ts_AboutM });
		this.ts_HelpM.Name = "ts_HelpM";
		this.ts_HelpRE_M.Name = "ts_HelpRE_M";
		// Both text-file entries share CmShowTextFile, and the only difference between them is the
		// file name stored in Tag a few lines below.
		this.ts_HelpRE_M.Click += new System.EventHandler(this.CmShowTextFile);
		this.ts_ReadmeM.Name = "ts_ReadmeM";
		this.ts_ReadmeM.Click += new System.EventHandler(this.CmShowTextFile);
		this.ts_CheckNewVerM.Name = "ts_CheckNewVerM";
		this.ts_CheckNewVerM.Click += new System.EventHandler(this.CmCheckNewVer);
		this.ts_AboutM.Name = "ts_AboutM";
		this.ts_AboutM.Click += new System.EventHandler(this.CmAbout);
		this.ts_HelpRE_M.Tag = "RegexReference.txt";
		this.ts_ReadmeM.Tag = "README.md";
		this.ts_LangM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ts_LangJaM, this.ts_LangEnM });
		// Japanese starts checked. The language entries lack CheckOnClick, so a click does not
		// move the check mark by itself; CmLanguage receives the clicked entry as sender.
		this.ts_LangJaM.Checked = true;
		this.ts_LangJaM.Name = "ts_LangJaM";
		this.ts_LangJaM.Click += new System.EventHandler(this.CmLanguage);
		this.ts_LangEnM.Name = "ts_LangEnM";
		this.ts_LangEnM.Click += new System.EventHandler(this.CmLanguage);
		// The order of this array is the left-to-right order in the menu bar.
		this.ts_MainTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ts_FileM, this.ts_EditM, this.ts_ViewM, this.ts_OptionM, this.ts_HelpM });
	}
}
