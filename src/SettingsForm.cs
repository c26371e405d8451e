/*
 * Edits the application's timeout (1 to 60 seconds) and an ordered list of user regular-expression
 * patterns with memos, both held in AppState.settings. The Load handler copies the settings into
 * the controls and records a hash of the settings object. Closing with OK writes the controls
 * back, saves through AppState.settingsStore, and compares hashes to set the flag that
 * GetSettingsChanged returns. Closing any other way leaves the settings unchanged. For pass type
 * "C" or "R" the pattern group is disabled and the stored list is kept; only "S" loads the stored
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>タイムアウト拡張機能の設定ウィンドウです。</summary>
public sealed class SettingsForm : Form {
	#region  Windows フォーム デザイナで生成されたコード 

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button btnOK;
	private System.Windows.Forms.Button btnReset;
	private System.Windows.Forms.Label lblTimeCapt;
	private System.Windows.Forms.NumericUpDown numTimeout;
	private System.Windows.Forms.TableLayoutPanel layoutTitle;
	private System.Windows.Forms.Label lblTimeSec;
	private System.Windows.Forms.DataGridView dgvUserRegEx;
	private System.Windows.Forms.GroupBox gbUserRegEx;
	private System.Windows.Forms.Button btnRemove;
	private System.Windows.Forms.Button btnDown;
	private System.Windows.Forms.Button btnUp;
	private System.Windows.Forms.Button btnAdd;
	private System.Windows.Forms.GroupBox gbTimeout;
	private System.Windows.Forms.DataGridViewTextBoxColumn columnRegEx;
	private System.Windows.Forms.DataGridViewTextBoxColumn columnMemo;
	private System.Windows.Forms.Button btnDefault;

	#endregion
	
	#region  Windows フォーム デザイナ サポート メソッド 

	protected override void Dispose(Boolean disposing) {
		if (disposing && (this.components != null)) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		DataGridViewCellStyle style  = new DataGridViewCellStyle();

		this.btnOK					 = new Button();
		this.btnReset				 = new Button();
		this.lblTimeCapt				 = new Label();
		this.numTimeout				 = new NumericUpDown();
		this.layoutTitle				 = new TableLayoutPanel();
		this.btnDefault				 = new Button();
		this.lblTimeSec				 = new Label();
		this.dgvUserRegEx			 = new DataGridView();
		this.columnRegEx				 = new DataGridViewTextBoxColumn();
		this.columnMemo				 = new DataGridViewTextBoxColumn();
		this.gbUserRegEx				 = new GroupBox();
		this.btnRemove				 = new Button();
		this.btnDown					 = new Button();
		this.btnUp						 = new Button();
		this.btnAdd					 = new Button();
		this.gbTimeout				 = new GroupBox();

		((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
		this.layoutTitle.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.dgvUserRegEx)).BeginInit();
		this.gbUserRegEx.SuspendLayout();
		this.gbTimeout.SuspendLayout();
		this.SuspendLayout();
		// 
		// btnOK
		// 
		this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnOK.Location	 = new System.Drawing.Point(396, 390);
		this.btnOK.Name		 = "btnOK";
		this.btnOK.Size		 = new System.Drawing.Size(90, 25);
		this.btnOK.TabIndex	 = 2;
		this.btnOK.Text		 = "適用(&O)";
		// 
		// btnReset
		// 
		this.btnReset.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnReset.Location	  = new System.Drawing.Point(492, 390);
		this.btnReset.Name		  = "btnReset";
		this.btnReset.Size		  = new System.Drawing.Size(90, 25);
		this.btnReset.TabIndex	  = 3;
		this.btnReset.Text		  = "キャンセル";
		// 
		// lblTimeCapt
		// 
		this.lblTimeCapt.AutoSize		   = true;
		this.lblTimeCapt.Dock			   = System.Windows.Forms.DockStyle.Left;
		this.lblTimeCapt.Location		   = new System.Drawing.Point(3, 0);
		this.lblTimeCapt.Name			   = "lblTimeCapt";
		this.lblTimeCapt.Size			   = new System.Drawing.Size(107, 25);
		this.lblTimeCapt.TabIndex	   = 0;
		this.lblTimeCapt.Text			   = "タイムアウト時間：";
		this.lblTimeCapt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// numTimeout
		// 
		this.numTimeout.Dock	  = System.Windows.Forms.DockStyle.Left;
		this.numTimeout.Location  = new System.Drawing.Point(116, 3);
		this.numTimeout.Maximum	  = new decimal(new Int32[] {60, 0, 0, 0});
		this.numTimeout.Minimum	  = new decimal(new Int32[] {1, 0, 0, 0});
		this.numTimeout.Name		  = "numTimeout";
		this.numTimeout.Size		  = new System.Drawing.Size(50, 19);
		this.numTimeout.TabIndex = 1;
		this.numTimeout.Value = new decimal(new Int32[] { 5, 0, 0, 0});
		// 
		// layoutTitle
		// 
		this.layoutTitle.ColumnCount	  = 4;
		this.layoutTitle.ColumnStyles.Add(new ColumnStyle());
		this.layoutTitle.ColumnStyles.Add(new ColumnStyle());
		this.layoutTitle.ColumnStyles.Add(new ColumnStyle());
		this.layoutTitle.ColumnStyles.Add(new ColumnStyle());
		this.layoutTitle.Controls.Add(this.btnDefault, 3, 0);
		this.layoutTitle.Controls.Add(this.lblTimeSec, 2, 0);
		this.layoutTitle.Controls.Add(this.lblTimeCapt, 0, 0);
		this.layoutTitle.Controls.Add(this.numTimeout, 1, 0);
		this.layoutTitle.Location	  = new System.Drawing.Point(15, 20);
		this.layoutTitle.Name			  = "layoutTitle";
		this.layoutTitle.RowCount		  = 1;
		this.layoutTitle.RowStyles.Add(new RowStyle());
		this.layoutTitle.Size			  = new System.Drawing.Size(540, 25);
		this.layoutTitle.TabIndex	  = 0;
		// 
		// btnDefault
		// 
		this.btnDefault.Location	  = new System.Drawing.Point(202, 1);
		this.btnDefault.Margin	  = new Padding(10, 1, 3, 1);
		this.btnDefault.Name					  = "btnDefault";
		this.btnDefault.Size					  = new System.Drawing.Size(75, 23);
		this.btnDefault.TabIndex = 3;
		this.btnDefault.Text					  = "初期値";
		this.btnDefault.UseVisualStyleBackColor = true;
		this.btnDefault.Click += new EventHandler(this.btnDefault_Click);
		// 
		// lblTimeSec
		// 
		this.lblTimeSec.AutoSize		   = true;
		this.lblTimeSec.Dock			   = System.Windows.Forms.DockStyle.Left;
		this.lblTimeSec.Location		   = new System.Drawing.Point(172, 0);
		this.lblTimeSec.Name			   = "lblTimeSec";
		this.lblTimeSec.Size			   = new System.Drawing.Size(17, 25);
		this.lblTimeSec.TabIndex	   = 2;
		this.lblTimeSec.Text			   = "秒";
		this.lblTimeSec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// dgvUserRegEx
		// 
		this.dgvUserRegEx.AllowUserToAddRows				= false;
		this.dgvUserRegEx.AllowUserToDeleteRows			= false;
		this.dgvUserRegEx.AllowUserToResizeRows			= false;
		this.dgvUserRegEx.Anchor										= ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.dgvUserRegEx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		this.dgvUserRegEx.Columns.AddRange(new DataGridViewColumn[] {this.columnRegEx, this.columnMemo});
		style.Alignment								= DataGridViewContentAlignment.MiddleLeft;
		style.BackColor								= SystemColors.Window;
		style.Font										= new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (128)));
		style.ForeColor								= SystemColors.ControlText;
		style.SelectionBackColor	= SystemColors.Window;
		style.SelectionForeColor	= SystemColors.ControlText;
		style.WrapMode								= DataGridViewTriState.False;
		this.dgvUserRegEx.DefaultCellStyle								 = style;
		this.dgvUserRegEx.EditMode												 = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
		this.dgvUserRegEx.Location												 = new System.Drawing.Point(15, 52);
		this.dgvUserRegEx.MultiSelect											 = false;
		this.dgvUserRegEx.Name														 = "dgvUserRegEx";
		this.dgvUserRegEx.RowHeadersWidth									 = 30;
		this.dgvUserRegEx.RowHeadersWidthSizeMode					 = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		this.dgvUserRegEx.RowTemplate.Height							 = 21;
		this.dgvUserRegEx.Size														 = new System.Drawing.Size(540, 234);
		this.dgvUserRegEx.TabIndex												 = 4;
		// 
		// columnRegEx
		// 
		this.columnRegEx.HeaderText	 = "正規表現パターン";
		this.columnRegEx.Name = "columnRegEx";
		this.columnRegEx.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.columnRegEx.Width = 200;
		// 
		// columnMemo
		// 
		this.columnMemo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		this.columnMemo.HeaderText = "メモ";
		this.columnMemo.Name = "columnMemo";
		this.columnMemo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		// 
		// gbUserRegEx
		// 
		this.gbUserRegEx.Controls.Add(this.btnDown);
		this.gbUserRegEx.Controls.Add(this.btnUp);
		this.gbUserRegEx.Controls.Add(this.btnRemove);
		this.gbUserRegEx.Controls.Add(this.btnAdd);
		this.gbUserRegEx.Controls.Add(this.dgvUserRegEx);
		this.gbUserRegEx.Location	 = new System.Drawing.Point(12, 80);
		this.gbUserRegEx.Name		 = "gbUserRegEx";
		this.gbUserRegEx.Size		 = new System.Drawing.Size(570, 301);
		this.gbUserRegEx.TabIndex	 = 1;
		this.gbUserRegEx.TabStop	 = false;
		this.gbUserRegEx.Text		 = "ユーザ定義正規表現";
		// 
		// btnRemove
		// 
		this.btnRemove.Location	= new System.Drawing.Point(96, 20);
		this.btnRemove.Name			 = "btnRemove";
		this.btnRemove.Size			 = new System.Drawing.Size(75, 23);
		this.btnRemove.TabIndex	 = 1;
		this.btnRemove.Text			 = "削除";
		this.btnRemove.UseVisualStyleBackColor = true;
		this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
		// 
		// btnDown
		// 
		this.btnDown.Location	 = new System.Drawing.Point(258, 20);
		this.btnDown.Name			 = "btnDown";
		this.btnDown.Size			 = new System.Drawing.Size(75, 23);
		this.btnDown.TabIndex	 = 3;
		this.btnDown.Text			 = "下へ";
		this.btnDown.UseVisualStyleBackColor = true;
		this.btnDown.Click += new EventHandler(this.btnMove_Click);
		// 
		// btnUp
		// 
		this.btnUp.Location	 = new System.Drawing.Point(177, 20);
		this.btnUp.Name				 = "btnUp";
		this.btnUp.Size				 = new System.Drawing.Size(75, 23);
		this.btnUp.TabIndex		 = 2;
		this.btnUp.Text				 = "上へ";
		this.btnUp.UseVisualStyleBackColor = true;
		this.btnUp.Click += new EventHandler(this.btnMove_Click);
		// 
		// btnAdd
		// 
		this.btnAdd.Location	 = new System.Drawing.Point(15, 20);
		this.btnAdd.Name			 = "btnAdd";
		this.btnAdd.Size			 = new System.Drawing.Size(75, 23);
		this.btnAdd.TabIndex	 = 0;
		this.btnAdd.Text			 = "追加";
		this.btnAdd.UseVisualStyleBackColor = true;
		this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
		// 
		// gbTimeout
		// 
		this.gbTimeout.Controls.Add(this.layoutTitle);
		this.gbTimeout.Location	 = new System.Drawing.Point(12, 12);
		this.gbTimeout.Name		 = "gbTimeout";
		this.gbTimeout.Size		 = new System.Drawing.Size(570, 58);
		this.gbTimeout.TabIndex	 = 0;
		this.gbTimeout.TabStop	 = false;
		this.gbTimeout.Text		 = "初期設定";
		// 
		// SettingsForm
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.ControlBox			= false;
		this.AcceptButton		= this.btnOK;
		this.CancelButton		= this.btnReset;
		this.ClientSize			= new System.Drawing.Size(594, 427);
		this.Controls.Add(this.gbTimeout);
		this.Controls.Add(this.gbUserRegEx);
		this.Controls.Add(this.btnReset);
		this.Controls.Add(this.btnOK);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox		= false;
		this.MinimizeBox		= false;
		this.Name					 = "frmSampleSetting";
		this.ShowIcon		 = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text					 = "note";
		this.FormClosing += new FormClosingEventHandler(this.frmSampleSetting_FormClosing);
		this.Load					 += new System.EventHandler(this.frmSampleSetting_Load);
		((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
		this.layoutTitle.ResumeLayout(false);
		this.layoutTitle.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.dgvUserRegEx)).EndInit();
		this.gbUserRegEx.ResumeLayout(false);
		this.gbTimeout.ResumeLayout(false);
		this.ResumeLayout(false);
	
	}

	#endregion

	/// <summary>
	/// Hash of AppState.settings taken at load, before any edits.
	/// </summary>
	private int _hashOld;
	/// <summary>
	/// Set only when an OK close produces a hash after saving that differs from _hashOld; nothing
	/// resets it.
	/// </summary>
	private Boolean _RequieMyAppListReload;
	
	public SettingsForm() {
		//この呼び出しは、Windows フォーム デザイナで必要です。
		this.InitializeComponent();
	}

	public Boolean GetSettingsChanged() {
		return this._RequieMyAppListReload;
	}
	
	private void frmSampleSetting_Load(Object sender, EventArgs e) {
		this.numTimeout.ContextMenu	 = new ContextMenu();
		this._hashOld				 = AppState.settings.GetHashCode();
		// NumericUpDown throws ArgumentOutOfRangeException for values outside its 1 to 60 range,
		// so a stored timeout outside that range fails here.
		this.numTimeout.Value	 = AppState.settings.Timeout;

		// Any value other than "C", "R" or "S" leaves the group enabled with an empty grid.
		switch (SessionState.TH_CheckPassType) {
			case "C":
			case "R":
				this.gbUserRegEx.Enabled = false;
				return;
			case "S":
				if (AppState.settings.RegexUserCommands != null) {
					foreach (RegexChk.AppRegexUserCommand uc in AppState.settings.RegexUserCommands) {
						this.dgvUserRegEx.Rows.Add(uc.Pattern, uc.Description);
					}
				}
				break;
		}
	}

	private void frmSampleSetting_FormClosing(Object sender, FormClosingEventArgs e) {
		// Only the OK button commits; the Cancel button, which is also the CancelButton, falls
		// through.
		if (this.DialogResult == DialogResult.OK) {
			//タイムアウト情報をセットして保存
			AppState.settings.Timeout = (Int32)this.numTimeout.Value;

			//ユーザ定義せいき表現を登録
			if (this.gbUserRegEx.Enabled) {
				// The stored list is replaced by a new array in grid order; zero rows give an
				// empty array, not null.
				AppState.settings.RegexUserCommands = new RegexChk.AppRegexUserCommand[this.dgvUserRegEx.Rows.Count];

				for (Int32 idx = 0; idx < this.dgvUserRegEx.Rows.Count; idx++) {
					//データに不備がある場合は空文字列に変更
					String pattern = (String)this.dgvUserRegEx.Rows[idx].Cells[0].Value;
					String memo    = (String)this.dgvUserRegEx.Rows[idx].Cells[1].Value;
					
					// Only the memo is normalised; the pattern is stored as read.
					if (String.IsNullOrEmpty(memo)) {
						memo =String.Empty;
					}

					AppState.settings.RegexUserCommands[idx]			 = new RegexChk.AppRegexUserCommand();
					AppState.settings.RegexUserCommands[idx].Pattern	 = pattern;
					AppState.settings.RegexUserCommands[idx].Description = memo;
				}
			}

			//変更があったかをハッシュ値で判定
			AppState.settingsStore.SaveToFile(AppState.settings);
			// The settings are saved whether or not anything changed; the hash comparison only
			// decides the reload flag.
			Int32 _hashNew = AppState.settings.GetHashCode();

			if (_hashNew != this._hashOld) {
				this._RequieMyAppListReload = true;
			}
		}
	}

	//初期値ボタン
	private void btnDefault_Click(Object sender, EventArgs e) {
		// Restores the designer's initial value of 5 seconds and leaves the grid untouched.
		this.numTimeout.Value = 5;
	}

	//追加ボタン
	private void btnAdd_Click(Object sender, EventArgs e) {
		// Rows.Add appends at the end, so the new row sits at Count - 1. Its cells start as empty
		// strings, so the closing code reads "" rather than null.
		this.dgvUserRegEx.Rows.Add();
		DataGridViewRow dr = this.dgvUserRegEx.Rows[this.dgvUserRegEx.Rows.Count - 1];

		dr.Cells[0].Value = String.Empty;
		dr.Cells[1].Value = String.Empty;

		dr.Cells[0].Selected = true;
	}

	//削除ボタン
	private void btnRemove_Click(Object sender, EventArgs e) {
		if (this.dgvUserRegEx.SelectedCells.Count > 0) {
			// With MultiSelect off, the first selected cell identifies the single row to delete;
			// with no selection, nothing happens.
			Int32 delIdx = this.dgvUserRegEx.SelectedCells[0].RowIndex;
			this.dgvUserRegEx.Rows.Remove(this.dgvUserRegEx.Rows[delIdx]);
		}
	}

	//上下ボタン
	private void btnMove_Click(Object sender, EventArgs e) {
		if (this.dgvUserRegEx.SelectedCells.Count == 0) {
			return;
		}

		Int32 selRow = this.dgvUserRegEx.SelectedCells[0].RowIndex;
		Int32 selClm = this.dgvUserRegEx.SelectedCells[0].ColumnIndex;

		DataGridViewRow dr = this.dgvUserRegEx.Rows[selRow];
		DataGridViewRow copy = (DataGridViewRow)dr.Clone();

		// Values are copied explicitly so that the inserted copy carries the pattern and memo.
		copy.Cells[0].Value = dr.Cells[0].Value;
		copy.Cells[1].Value = dr.Cells[1].Value;

		Boolean moveOK = false;

		// A move inserts the copy and then removes the original. Moving up inserts at Index - 1.
		// Moving down inserts at Index + 2 so the copy lands after the next row: with rows A, B,
		// C, moving A down gives A, B, A', C, and removing A leaves B, A', C. The first row cannot
		// move up and the last row cannot move down.
		if ((sender == this.btnUp) && (dr.Index > 0)) {
			this.dgvUserRegEx.Rows.Insert(dr.Index - 1, copy);
			moveOK = true;
		} else if ((sender == this.btnDown) && (dr.Index < (this.dgvUserRegEx.Rows.Count - 1))) {
			this.dgvUserRegEx.Rows.Insert(dr.Index + 2, copy);
			moveOK = true;
		}

		if (moveOK){
			this.dgvUserRegEx.Rows.Remove(dr);
			// Reselecting the same column in the moved row lets repeated clicks keep moving it.
			copy.Cells[selClm].Selected = true;
		}
	}
}
