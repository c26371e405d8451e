/*
 * Builds the main window. After designer setup it runs the settings, menu, tool-button,
 * layout-panel and swapper initializers in turn and gives eight rich text boxes one shared edit
 * context menu. It then adds the back, next and forward buttons, a page combo box and its label to
 * the right end of the menu strip, and applies the theme last.
 */
using RegexChk;
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
	public MainForm()
	{
		//
		// The InitializeComponent() call is required for Windows Forms designer support.
		//
		this.InitializeComponent();
		// These steps run after InitializeComponent, which builds the designer controls that they
		// and the following lines use.
		this.InitializeSettings();
		this.InitializeMenus();
		this.InitializeToolButtons();
		this.InitializeLayoutPanels();
		this.rtb_RegEx.ContextMenuStrip = this.cms_Edit;
		this.rtb_RepStr.ContextMenuStrip = this.cms_Edit;
		this.rtb_OrgStr.ContextMenuStrip = this.cms_Edit;
		this.rtb_ExeResult.ContextMenuStrip = this.cms_Edit;
		this.rtb_ReplacedStr.ContextMenuStrip = this.cms_Edit;
		this.rtb_Matches.ContextMenuStrip = this.cms_Edit;
		this.rtb_NextRepPtn.ContextMenuStrip = this.cms_Edit;
		this.rtb_PrevSrchPtn.ContextMenuStrip = this.cms_Edit;
		this.InitializeSwapper();
		// The ImageIndex values below (2, 1 and 0) pick images from this list through the owning
		// strip.
		this.ts_MainTools.ImageList = this.il_ToolBar;
		//戻り
		this.ts_MoveBack.Name = "btn_Back";
		this.ts_MoveBack.ToolTipText = "前のページに戻ります";
		this.ts_MoveBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.ts_MoveBack.ImageIndex = 2;
		this.ts_MoveBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
		this.ts_MoveBack.Margin = new Padding(0, 5, 5, 5);
		this.ts_MoveBack.Click += new System.EventHandler(this.CmMoveBack);
		// Right-aligned items are placed from the right edge in the order added, so Back, added
		// first, sits rightmost, and the label, added last, ends up leftmost in this group beside
		// the combo box.
		this.ts_MainTools.Items.Add(this.ts_MoveBack);
		//次へ
		this.ts_MoveNext.Name = "btn_Next";
		this.ts_MoveNext.ToolTipText = "次のページへ移動します";
		this.ts_MoveNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.ts_MoveNext.ImageIndex = 1;
		this.ts_MoveNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
		this.ts_MoveNext.Margin = new Padding(0, 5, 0, 5);
		this.ts_MoveNext.Click += new System.EventHandler(this.CmMoveNext);
        this.ts_MainTools.Items.Add(this.ts_MoveNext);
		//進む
		this.ts_MoveForward.Name = "btn_Forward";
		this.ts_MoveForward.ToolTipText = "先に進みます";
		this.ts_MoveForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.ts_MoveForward.ImageIndex = 0;
		this.ts_MoveForward.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
		this.ts_MoveForward.Margin = new Padding(5, 5, 0, 5);
		this.ts_MoveForward.Click += new System.EventHandler(this.CmMoveForward);
		this.ts_MainTools.Items.Add(this.ts_MoveForward);
		//ページ選択
		this.ts_PageSelecterCB.Name = "cb_MoveTo";
		this.ts_PageSelecterCB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
		// Turning AutoSize off lets the fixed width of 250 take effect.
		this.ts_PageSelecterCB.AutoSize = false;
		this.ts_PageSelecterCB.Width = 250;
		// DropDownList lets the user pick only existing entries, with no typed text.
		this.ts_PageSelecterCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.ts_PageSelecterCB.Enter += new System.EventHandler(this.CmStopSizeChange);
		this.ts_PageSelecterCB.SelectedIndexChanged += new System.EventHandler(this.CmSelectedIndexChanged);
		this.ts_MainTools.Items.Add(this.ts_PageSelecterCB);
		//ページ選択：ラベル
		this.ts_PageSelecterL.Name = "l_MoveTo";
		this.ts_PageSelecterL.Text = "移動先";
		this.ts_PageSelecterL.Margin = new Padding(0, 2, 0, 2);
		this.ts_PageSelecterL.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
		this.ts_MainTools.Items.Add(this.ts_PageSelecterL);
		// Called after every tool-strip item has been added.
		this.InitializeTheme();
	}
}
