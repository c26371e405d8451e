/*
 * Declares the main window's controls and the state shared by its page handling: a selected page
 * index and page names, swap and first-load flags, the last regex, source, replacement and file
 * path used, and seven tables for regex, source, replacement, result, replaced text, matches and
 * options. The settings file handle, two context menus and the page-navigation tool-strip items
 * are created by field initializers, which run before any constructor body, so the constructor
 * only configures them.
 */
using System.Windows.Forms;

/// <summary>
/// メイン画面です。
/// </summary>
sealed partial class MainForm : Form
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.MenuStrip ts_MainTools;
	private MenuEntry ts_FileM;
	private MenuEntry ts_HelpM;
	private MenuEntry ts_OptionM;
	private MenuEntry ts_AboutM;
	private MenuEntry ts_ExitM;
	private MenuEntry ts_ViewM;
	private System.Windows.Forms.SplitContainer splitContainer1;
	private System.Windows.Forms.Button btn_RegEx;
	private System.Windows.Forms.RichTextBox rtb_RegEx;
	private System.Windows.Forms.Button btn_OrgStr;
	private System.Windows.Forms.RichTextBox rtb_OrgStr;
	private MenuEntry ts_OptionLayoutM;
	private System.Windows.Forms.RichTextBox rtb_RepStr;
	private BufferedTablePanel tepl_MatchList;
	private System.Windows.Forms.Label lbl_ReplacedStr;
	private System.Windows.Forms.Label lbl_Matches;
	private System.Windows.Forms.RichTextBox rtb_ExeResult;
	private System.Windows.Forms.RichTextBox rtb_ReplacedStr;
	private System.Windows.Forms.RichTextBox rtb_Matches;
	private System.Windows.Forms.Button btn_PrevSrchPtn;
	private System.Windows.Forms.Button btn_NextRepPtn;
	private System.Windows.Forms.RichTextBox rtb_PrevSrchPtn;
	private System.Windows.Forms.RichTextBox rtb_NextRepPtn;
	private System.Windows.Forms.Label lbl_PrevSrchPtn;
	private System.Windows.Forms.RadioButton rbtn_ReplaceFirst;
	private System.Windows.Forms.RadioButton rbtn_ReplaceAll;
	private System.Windows.Forms.RichTextBox rtb_ReplacedStr_L;
	private System.Windows.Forms.RichTextBox rtb_ExeResult_L;
	private BufferedTablePanel tlp_BL;
	private BufferedTablePanel tlp_MatchesAndExeResult;
	private System.Windows.Forms.Label lbl_NextRepPtn;
	private BufferedTablePanel tlp_Left;
	private MenuEntry ts_OpenM;
	private MenuEntry ts_SaveAsM;
	private MenuEntry ts_SaveM;
	private MenuEntry ts_NewPageM;
	private MenuEntry ts_DeletePageM;
	private MenuEntry ts_EditM;
	private MenuEntry ts_UndoM;
	private MenuEntry ts_RedoM;
	private MenuEntry ts_CutM;
	private MenuEntry ts_CopyM;
	private MenuEntry ts_PasteM;
	private MenuEntry ts_SelectAllM;
	private ToolButton ts_OpenTB;
	private ToolButton ts_SaveAsTB;
	private MenuEntry ts_ExecuteM;
	private ToolButton ts_ExecuteTB;
	private ToolButton ts_ClearTB;
	private MenuEntry ts_ClearM;
	private MenuEntry ts_FontM;
	private System.Windows.Forms.ImageList il_ToolBar;
	private MenuEntry ts_ColorM;
	private MenuEntry ts_WordWrapM;
	private MenuEntry ts_TopMostM;
	private ToolButton ts_TopMostTB;
	private MenuEntry ts_CheckNewVerM;
	private ToolButton ts_CheckNewVerTB;
	private MenuEntry ts_LangM;
	private MenuEntry ts_LangJaM;
	private MenuEntry ts_LangEnM;
	private MenuEntry ts_SwapPagesM;
	private ToolButton ts_SwapPagesTB;
	private MenuEntry ts_IgnoreCaseM;
	private MenuEntry ts_MultilineM;
	private ToolButton ts_MultilineTB;
	private MenuEntry ts_SinglelineM;
	private MenuEntry ts_ExplicitCaptureM;
	private MenuEntry ts_IgnoreWhitespaceM;
	private MenuEntry ts_RightToLeftM;
	private MenuEntry ts_EcmaScriptM;
	private ToolButton ts_EcmaScriptTB;
	private MenuEntry ts_CultureInvariantM;
	private ToolButton ts_CultureInvariantTB;
	private MenuEntry ts_HelpRE_M;
	private ToolButton ts_HelpTB;
	private MenuEntry ts_ReadmeM;
	private System.Windows.Forms.ToolStripMenuItem ms_ResetSwapper;
	private MenuEntry ts_CopyMatchesM;
	private MenuEntry ts_CopyPreviewM;
	private System.Windows.Forms.RichTextBox rtb_MatchesPreview_R;
	private int selectedPageIndex;
	private string[] pageNames;
	private bool isSwapping;
	/// <summary>
	/// Null until a countdown form is assigned; none of these declarations creates one.
	/// </summary>
	private CountdownForm countdownForm;
	/// <summary>
	/// Uses IniFile's parameterless constructor, so settings go to the default path built from the
	/// startup folder and the product name.
	/// </summary>
	private IniFile iniFile = new IniFile();
	/// <summary>
	/// A single menu instance that the constructor attaches to eight rich text boxes, so any change
	/// to its items shows in all of them.
	/// </summary>
	private System.Windows.Forms.ContextMenuStrip cms_Edit = new System.Windows.Forms.ContextMenuStrip();
	private System.Windows.Forms.ToolStripLabel ts_PageSelecterL = new System.Windows.Forms.ToolStripLabel();
	/// <summary>
	/// Created empty here; the constructor sets its style, width and handlers and then adds it to
	/// the menu strip.
	/// </summary>
	private System.Windows.Forms.ToolStripComboBox ts_PageSelecterCB = new System.Windows.Forms.ToolStripComboBox();
	private System.Windows.Forms.ToolStripButton ts_MoveForward = new System.Windows.Forms.ToolStripButton();
	private System.Windows.Forms.ToolStripButton ts_MoveNext = new System.Windows.Forms.ToolStripButton();
	private System.Windows.Forms.ToolStripButton ts_MoveBack = new System.Windows.Forms.ToolStripButton();
	private System.Windows.Forms.ContextMenuStrip cms_MatchesPreview = new System.Windows.Forms.ContextMenuStrip();
	/// <summary>
	/// Non-generic Hashtables type keys and values as object, so reads need casts, and reading an
	/// absent key returns null instead of throwing.
	/// </summary>
	private System.Collections.Hashtable regExTable = new System.Collections.Hashtable();
	private System.Collections.Hashtable orgStrTable = new System.Collections.Hashtable();
	private System.Collections.Hashtable repStrTable = new System.Collections.Hashtable();
	private System.Collections.Hashtable exeResultTable = new System.Collections.Hashtable();
	private System.Collections.Hashtable replacedStrTable = new System.Collections.Hashtable();
	private System.Collections.Hashtable matchesTable = new System.Collections.Hashtable();
	private System.Collections.Hashtable optionTable = new System.Collections.Hashtable();
	private bool isFirstLoad = true;
	/// <summary>
	/// The four last-used strings start as empty strings, so comparing or concatenating them never
	/// meets null before their first assignment.
	/// </summary>
	private string lastRegEx = string.Empty;
	private string lastOrgStr = string.Empty;
	private string lastRepStr = string.Empty;
	private string lastFilePath = string.Empty;
	private bool autoExecute = true;
	private bool showPreview = true;
	/// <summary>
	/// Releases what the designer registered in components, and the base call then disposes the
	/// form together with the controls it contains.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if ((this.components != null))
			{
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Private data holder whose noteText starts as an empty string rather than null.
	/// </summary>
	private sealed class NoteData
	{
		public string noteText = string.Empty;
	}
}
