/// <summary>
/// Modal dialog that edits the name and read-only flag of the page at AppState.pageIndex in the
/// shared AppState.pages array. On Load it copies those values into the text box and radio buttons.
/// When it closes with OK it writes them back into the same array element and sets a flag, which
/// callers read through IsChanged after the dialog has closed.
/// </summary>
public sealed class PageEditDialog : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.TextBox textBox2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.RadioButton rbtnReadOnly;
    private System.Windows.Forms.RadioButton rbtnReadWrite;

    public PageEditDialog() {
        InitializeComponent();
    }

    // Clean up any resources being used.
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.button2 = new System.Windows.Forms.Button();
        this.button3 = new System.Windows.Forms.Button();
        this.textBox2 = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.rbtnReadWrite = new System.Windows.Forms.RadioButton();
        this.rbtnReadOnly = new System.Windows.Forms.RadioButton();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // button2
        // 
        this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.button2.Location = new System.Drawing.Point(176, 75);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(90, 25);
        this.button2.TabIndex = 1;
        this.button2.Text = "OK";
        // 
        // button3
        // 
        this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button3.Location = new System.Drawing.Point(272, 75);
        this.button3.Name = "button3";
        this.button3.Size = new System.Drawing.Size(90, 25);
        this.button3.TabIndex = 2;
        this.button3.Text = "Cancel";
        // 
        // textBox2
        // 
        this.tableLayoutPanel1.SetColumnSpan(this.textBox2, 2);
        this.textBox2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBox2.Location = new System.Drawing.Point(84, 3);
        this.textBox2.Name = "textBox2";
        this.textBox2.Size = new System.Drawing.Size(263, 19);
        this.textBox2.TabIndex = 1;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Dock = System.Windows.Forms.DockStyle.Left;
        this.label1.Location = new System.Drawing.Point(3, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(75, 25);
        this.label1.TabIndex = 0;
        this.label1.Text = "Caption";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Dock = System.Windows.Forms.DockStyle.Left;
        this.label4.Location = new System.Drawing.Point(3, 25);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(57, 25);
        this.label4.TabIndex = 2;
        this.label4.Text = "Option";
        this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // rbtnReadWrite
        // 
        this.rbtnReadWrite.AutoSize = true;
        this.rbtnReadWrite.Checked = true;
        this.rbtnReadWrite.Dock = System.Windows.Forms.DockStyle.Left;
        this.rbtnReadWrite.Location = new System.Drawing.Point(84, 28);
        this.rbtnReadWrite.Name = "rbtnReadWrite";
        this.rbtnReadWrite.Size = new System.Drawing.Size(47, 19);
        this.rbtnReadWrite.TabIndex = 3;
        this.rbtnReadWrite.TabStop = true;
        this.rbtnReadWrite.Text = "R/W";
        this.rbtnReadWrite.UseVisualStyleBackColor = true;
        // 
        // rbtnReadOnly
        // 
        this.rbtnReadOnly.AutoSize = true;
        this.rbtnReadOnly.Dock = System.Windows.Forms.DockStyle.Left;
        this.rbtnReadOnly.Location = new System.Drawing.Point(137, 28);
        this.rbtnReadOnly.Name = "rbtnReadOnly";
        this.rbtnReadOnly.Size = new System.Drawing.Size(90, 19);
        this.rbtnReadOnly.TabIndex = 4;
        this.rbtnReadOnly.Text = "Read Only";
        this.rbtnReadOnly.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 3;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.Controls.Add(this.label4, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.textBox2, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.rbtnReadOnly, 2, 1);
        this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.rbtnReadWrite, 1, 1);
        this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 2;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(350, 50);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // frmAppendFields
        // 
        this.AcceptButton = this.button2;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(374, 112);
        this.ControlBox = false;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Controls.Add(this.button3);
        this.Controls.Add(this.button2);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmAppendFields";
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Properties";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAppendFields_FormClosing);
        this.Load += new System.EventHandler(this.frmAppendFields_Load);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Holds the array's hash code taken on Load, which is compared again on closing.
    /// </summary>
    private int appDataPagesHash;

    private void frmAppendFields_Load(object sender, System.EventArgs e) {
        appDataPagesHash = AppState.pages.GetHashCode();
        textBox2.Text = AppState.pages[AppState.pageIndex].Name;
        rbtnReadWrite.Checked = !AppState.pages[AppState.pageIndex].ReadOnly;
        rbtnReadOnly.Checked = !rbtnReadWrite.Checked;
    }

    /// <summary>
    /// Stays false unless the dialog closed with OK and either an edited value or the hash
    /// comparison differed.
    /// </summary>
    private bool changed = false;

    public bool IsChanged() {
        return changed;
    }

    private void frmAppendFields_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
        // Closing by Cancel leaves the page untouched; only OK copies the controls back.
        if (this.DialogResult == System.Windows.Forms.DialogResult.OK) {
            bool readOnly = !rbtnReadWrite.Checked;
            if (AppState.pages[AppState.pageIndex].Name != textBox2.Text || AppState.pages[AppState.pageIndex].ReadOnly != readOnly) {
                changed = true;
            }
            // The write-back comes after the comparison above so the old values can still be
            // checked against the controls.
            AppState.pages[AppState.pageIndex].Name = textBox2.Text;
            AppState.pages[AppState.pageIndex].ReadOnly = readOnly;
            if (AppState.pages.GetHashCode() != appDataPagesHash) {
                changed = true;
            }
        }
    }
}
