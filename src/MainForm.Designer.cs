using System.Windows.Forms;

sealed partial class MainForm : Form
{
	private MenuEntry ts_PagePropertyM;
	private MenuEntry ts_SettingsM;

	/// <summary>
	/// 入力欄と結果欄のすべてです。先頭の 5 つはページの内容を持つ入力欄です。
	/// </summary>
	private System.Windows.Forms.RichTextBox[] GetTextBoxes()
	{
		return new System.Windows.Forms.RichTextBox[] { this.rtb_RegEx, this.rtb_RepStr, this.rtb_OrgStr, this.rtb_PrevSrchPtn, this.rtb_NextRepPtn, this.rtb_Matches, this.rtb_ExeResult, this.rtb_ExeResult_L, this.rtb_ReplacedStr, this.rtb_ReplacedStr_L, this.rtb_MatchesPreview_R };
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.ts_MainTools = new System.Windows.Forms.MenuStrip();
		this.il_ToolBar = new System.Windows.Forms.ImageList(this.components);
		this.splitContainer1 = new System.Windows.Forms.SplitContainer();
		this.tlp_Left = new BufferedTablePanel();
		this.tlp_BL = new BufferedTablePanel();
		this.tlp_MatchesAndExeResult = new BufferedTablePanel();
		this.tepl_MatchList = new BufferedTablePanel();
		this.btn_RegEx = new System.Windows.Forms.Button();
		this.btn_OrgStr = new System.Windows.Forms.Button();
		this.btn_PrevSrchPtn = new System.Windows.Forms.Button();
		this.btn_NextRepPtn = new System.Windows.Forms.Button();
		this.lbl_PrevSrchPtn = new System.Windows.Forms.Label();
		this.lbl_NextRepPtn = new System.Windows.Forms.Label();
		this.lbl_Matches = new System.Windows.Forms.Label();
		this.lbl_ReplacedStr = new System.Windows.Forms.Label();
		this.rbtn_ReplaceFirst = new System.Windows.Forms.RadioButton();
		this.rbtn_ReplaceAll = new System.Windows.Forms.RadioButton();
		this.rtb_RegEx = new System.Windows.Forms.RichTextBox();
		this.rtb_RepStr = new System.Windows.Forms.RichTextBox();
		this.rtb_OrgStr = new System.Windows.Forms.RichTextBox();
		this.rtb_PrevSrchPtn = new System.Windows.Forms.RichTextBox();
		this.rtb_NextRepPtn = new System.Windows.Forms.RichTextBox();
		this.rtb_Matches = new System.Windows.Forms.RichTextBox();
		this.rtb_ExeResult = new System.Windows.Forms.RichTextBox();
		this.rtb_ExeResult_L = new System.Windows.Forms.RichTextBox();
		this.rtb_ReplacedStr = new System.Windows.Forms.RichTextBox();
		this.rtb_ReplacedStr_L = new System.Windows.Forms.RichTextBox();
		this.rtb_MatchesPreview_R = new System.Windows.Forms.RichTextBox();
		this.splitContainer1.Panel1.SuspendLayout();
		this.splitContainer1.Panel2.SuspendLayout();
		this.splitContainer1.SuspendLayout();
		this.SuspendLayout();
		// 
		// ts_MainTools
		// 
		this.ts_MainTools.Name = "ts_MainTools";
		this.ts_MainTools.TabIndex = 1;
		// 
		// il_ToolBar: 0 進む, 1 次へ, 2 戻る (空白の仮の画像)
		// 
		this.il_ToolBar.ImageSize = new System.Drawing.Size(16, 16);
		for (int i = 0; i < 3; i++)
		{
			System.Drawing.Bitmap image = new System.Drawing.Bitmap(16, 16);
			System.Drawing.Graphics.FromImage(image).Clear(System.Drawing.SystemColors.Window);
			this.il_ToolBar.Images.Add(image);
		}
		// 
		// 入力欄と結果欄
		// 
		foreach (System.Windows.Forms.RichTextBox box in this.GetTextBoxes())
		{
			box.DetectUrls = false;
			box.Dock = System.Windows.Forms.DockStyle.Fill;
			box.HideSelection = false;
			box.Margin = new System.Windows.Forms.Padding(2);
			box.WordWrap = false;
		}
		this.rtb_RegEx.TextChanged += new System.EventHandler(this.CmTextChanged);
		this.rtb_RepStr.TextChanged += new System.EventHandler(this.CmTextChanged);
		this.rtb_OrgStr.TextChanged += new System.EventHandler(this.CmTextChanged);
		this.rtb_RegEx.Name = "rtb_RegEx";
		this.rtb_RepStr.Name = "rtb_RepStr";
		this.rtb_OrgStr.Name = "rtb_OrgStr";
		this.rtb_PrevSrchPtn.Name = "rtb_PrevSrchPtn";
		this.rtb_NextRepPtn.Name = "rtb_NextRepPtn";
		this.rtb_Matches.Name = "rtb_Matches";
		this.rtb_ExeResult.Name = "rtb_ExeResult";
		this.rtb_ExeResult_L.Name = "rtb_ExeResult_L";
		this.rtb_ReplacedStr.Name = "rtb_ReplacedStr";
		this.rtb_ReplacedStr_L.Name = "rtb_ReplacedStr_L";
		this.rtb_MatchesPreview_R.Name = "rtb_MatchesPreview_R";
		this.rtb_Matches.ReadOnly = true;
		this.rtb_ExeResult.ReadOnly = true;
		this.rtb_ExeResult_L.Multiline = false;
		this.rtb_ExeResult_L.ReadOnly = true;
		this.rtb_ReplacedStr.ReadOnly = true;
		this.rtb_ReplacedStr_L.Multiline = false;
		this.rtb_ReplacedStr_L.ReadOnly = true;
		this.rtb_MatchesPreview_R.ReadOnly = true;
		this.rtb_MatchesPreview_R.ContextMenuStrip = this.cms_MatchesPreview;
		// 
		// ボタンとラベル (文字列は InitializeTheme がリソースから設定します)
		// 
		this.btn_RegEx.AutoSize = true;
		this.btn_RegEx.Name = "btn_RegEx";
		this.btn_RegEx.Click += new System.EventHandler(this.CmOpenViewer);
		this.btn_OrgStr.AutoSize = true;
		this.btn_OrgStr.Name = "btn_OrgStr";
		this.btn_OrgStr.Click += new System.EventHandler(this.CmOpenViewer);
		this.btn_PrevSrchPtn.AutoSize = true;
		this.btn_PrevSrchPtn.Name = "btn_PrevSrchPtn";
		this.btn_PrevSrchPtn.Click += new System.EventHandler(this.CmSwapPattern);
		this.btn_NextRepPtn.AutoSize = true;
		this.btn_NextRepPtn.Name = "btn_NextRepPtn";
		this.btn_NextRepPtn.Click += new System.EventHandler(this.CmSwapPattern);
		this.lbl_PrevSrchPtn.AutoSize = true;
		this.lbl_PrevSrchPtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.lbl_PrevSrchPtn.Name = "lbl_PrevSrchPtn";
		this.lbl_NextRepPtn.AutoSize = true;
		this.lbl_NextRepPtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.lbl_NextRepPtn.Name = "lbl_NextRepPtn";
		this.lbl_Matches.AutoSize = true;
		this.lbl_Matches.Name = "lbl_Matches";
		this.lbl_ReplacedStr.AutoSize = true;
		this.lbl_ReplacedStr.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.lbl_ReplacedStr.Name = "lbl_ReplacedStr";
		this.rbtn_ReplaceFirst.AutoSize = true;
		this.rbtn_ReplaceFirst.Name = "rbtn_ReplaceFirst";
		this.rbtn_ReplaceFirst.CheckedChanged += new System.EventHandler(this.CmRerun);
		this.rbtn_ReplaceAll.AutoSize = true;
		this.rbtn_ReplaceAll.Checked = true;
		this.rbtn_ReplaceAll.Name = "rbtn_ReplaceAll";
		// 
		// splitContainer1
		// 
		this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.splitContainer1.Name = "splitContainer1";
		this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
		this.splitContainer1.TabIndex = 0;
		// 
		// MainForm
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.ClientSize = new System.Drawing.Size(1000, 700);
		this.Controls.Add(this.splitContainer1);
		this.Controls.Add(this.ts_MainTools);
		this.MainMenuStrip = this.ts_MainTools;
		this.Name = "MainForm";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "RegexChk";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CmFormClosing);
		this.splitContainer1.Panel1.ResumeLayout(false);
		this.splitContainer1.Panel2.ResumeLayout(false);
		this.splitContainer1.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// 入力側 (tlp_Left) と結果側 (tlp_BL) の表を組み立てます。
	/// </summary>
	private void InitializeLayoutPanels()
	{
		// 入力側: 検索パターン、前回の検索パターン、置換パターン、次の置換パターン、対象文字列
		this.tlp_Left.ColumnCount = 3;
		this.tlp_Left.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tlp_Left.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tlp_Left.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tlp_Left.Controls.Add(this.btn_RegEx, 0, 0);
		this.tlp_Left.Controls.Add(this.rtb_RegEx, 0, 1);
		this.tlp_Left.Controls.Add(this.lbl_PrevSrchPtn, 0, 2);
		this.tlp_Left.Controls.Add(this.btn_PrevSrchPtn, 1, 2);
		this.tlp_Left.Controls.Add(this.rtb_PrevSrchPtn, 0, 3);
		this.tlp_Left.Controls.Add(this.rbtn_ReplaceFirst, 0, 4);
		this.tlp_Left.Controls.Add(this.rbtn_ReplaceAll, 1, 4);
		this.tlp_Left.Controls.Add(this.rtb_RepStr, 0, 5);
		this.tlp_Left.Controls.Add(this.lbl_NextRepPtn, 0, 6);
		this.tlp_Left.Controls.Add(this.btn_NextRepPtn, 1, 6);
		this.tlp_Left.Controls.Add(this.rtb_NextRepPtn, 0, 7);
		this.tlp_Left.Controls.Add(this.btn_OrgStr, 0, 8);
		this.tlp_Left.Controls.Add(this.rtb_OrgStr, 0, 9);
		foreach (System.Windows.Forms.Control box in new System.Windows.Forms.Control[] { this.rtb_RegEx, this.rtb_PrevSrchPtn, this.rtb_RepStr, this.rtb_NextRepPtn, this.rtb_OrgStr })
		{
			this.tlp_Left.SetColumnSpan(box, 3);
		}
		this.tlp_Left.RowCount = 10;
		foreach (float height in new float[] { 0F, 20F, 0F, 10F, 0F, 15F, 0F, 10F, 0F, 45F })
		{
			this.tlp_Left.RowStyles.Add(height == 0F ? new System.Windows.Forms.RowStyle() : new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, height));
		}
		this.tlp_Left.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tlp_Left.Name = "tlp_Left";
		this.splitContainer1.Panel1.Controls.Add(this.tlp_Left);
		// マッチ一覧: ラベルとマッチした文字列
		this.tepl_MatchList.ColumnCount = 1;
		this.tepl_MatchList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tepl_MatchList.Controls.Add(this.lbl_Matches, 0, 0);
		this.tepl_MatchList.Controls.Add(this.rtb_Matches, 0, 1);
		this.tepl_MatchList.RowCount = 2;
		this.tepl_MatchList.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tepl_MatchList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tepl_MatchList.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tepl_MatchList.Margin = new System.Windows.Forms.Padding(0);
		this.tepl_MatchList.Name = "tepl_MatchList";
		// マッチ一覧と実行結果を左右に並べます
		this.tlp_MatchesAndExeResult.ColumnCount = 2;
		this.tlp_MatchesAndExeResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
		this.tlp_MatchesAndExeResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
		this.tlp_MatchesAndExeResult.Controls.Add(this.tepl_MatchList, 0, 0);
		this.tlp_MatchesAndExeResult.Controls.Add(this.rtb_ExeResult, 1, 0);
		this.tlp_MatchesAndExeResult.RowCount = 1;
		this.tlp_MatchesAndExeResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tlp_MatchesAndExeResult.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tlp_MatchesAndExeResult.Margin = new System.Windows.Forms.Padding(0);
		this.tlp_MatchesAndExeResult.Name = "tlp_MatchesAndExeResult";
		// 結果側: 実行結果の要約、マッチ一覧と実行結果、置換結果の要約、置換結果、プレビュー
		this.tlp_BL.ColumnCount = 2;
		this.tlp_BL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tlp_BL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tlp_BL.Controls.Add(this.rtb_ExeResult_L, 0, 0);
		this.tlp_BL.Controls.Add(this.tlp_MatchesAndExeResult, 0, 1);
		this.tlp_BL.Controls.Add(this.lbl_ReplacedStr, 0, 2);
		this.tlp_BL.Controls.Add(this.rtb_ReplacedStr_L, 1, 2);
		this.tlp_BL.Controls.Add(this.rtb_ReplacedStr, 0, 3);
		this.tlp_BL.Controls.Add(this.rtb_MatchesPreview_R, 0, 4);
		foreach (System.Windows.Forms.Control box in new System.Windows.Forms.Control[] { this.rtb_ExeResult_L, this.tlp_MatchesAndExeResult, this.rtb_ReplacedStr, this.rtb_MatchesPreview_R })
		{
			this.tlp_BL.SetColumnSpan(box, 2);
		}
		this.tlp_BL.RowCount = 5;
		this.tlp_BL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
		this.tlp_BL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
		this.tlp_BL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
		this.tlp_BL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
		this.tlp_BL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
		this.tlp_BL.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tlp_BL.Name = "tlp_BL";
		this.splitContainer1.Panel2.Controls.Add(this.tlp_BL);
		this.splitContainer1.SplitterDistance = 450;
	}
}
