/*
 * Trial-and-registration dialog that keeps its state in a small binary file: the product name at
 * offset 0, the first-run date as 8 bytes of ticks at offset 256, and a 4-byte hash of the permit
 * code at 512 plus a caller-given offset. The constructor first settles the start date against the
 * file, then builds a random numeric trial code shown to the user, then reads the stored hash to
 * decide whether the copy is already registered. OK accepts either the permit code, which is then
 * recorded in the file, or the displayed trial code while the trial lasts; any other input keeps
 * the dialog open. Every file operation swallows I/O errors and falls back to default values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class TrialDialog : System.Windows.Forms.Form {
    private string name;
    private string code;
    private int expireDays;
    private int trialCodeLength;
    private string trialFileName;
    private int fileKeyOffset;
    private string trialCode;
    private string trialCodeBare;
    private string permitCode;
    private bool isRegistered;
    private System.DateTime expireDate = System.DateTime.MinValue;
    public TrialDialog(string name, string code, int trialCodeLength, System.DateTime startDate, int expireDays, string fileName, int fileKeyOffset) {
        InitializeComponent();

        this.Font = SystemFonts.MessageBoxFont;
        tableLayoutPanelButtons.Margin = new Padding(0);
        this.name = name;
        this.code = code;
        this.expireDate = startDate;
        this.expireDays = expireDays;
        this.trialCodeLength = trialCodeLength;
        this.trialFileName = fileName;
        this.fileKeyOffset = fileKeyOffset;
        this.labelName.Text = this.name;
        // Normalized the same way as typed input in buttonOK_Click (dashes removed, lower case),
        // so a code entered with or without dashes or in any letter case matches.
        this.permitCode = this.code.Replace("-", string.Empty).ToLower();

        // GetBytes of an int yields 4 bytes, so any offset above 252 is rejected; that keeps the
        // hash written at 512 plus the offset inside bytes 512 to 767.
        int byteCount = BitConverter.GetBytes(code.GetHashCode()).Length;
        if (256 - byteCount < this.fileKeyOffset) {
            throw new Exception();
        }

        // This call also creates the file if it does not exist, so it runs before the stored hash
        // is read.
        LoadTrialExpireInfo();
        CreateTrialCode();
        // ReadFileFromPoint returns 0 when the file is missing, empty or unreadable.
        int hashCode = ReadFileFromPoint();
        if (hashCode == this.permitCode.GetHashCode()) {
            isRegistered = true;
        }

        TurnRegFileHidden();
    }

    // Clean up any resources being used.
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Designer

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.TextBox textBoxRegistrationCode;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label labelTrialCode;
    private System.Windows.Forms.Label labelName;
    private System.Windows.Forms.Label labelLicensedTo;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRegInfo;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRegistration;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;

    private void InitializeComponent() {
        this.buttonOK = new System.Windows.Forms.Button();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.textBoxRegistrationCode = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.labelTrialCode = new System.Windows.Forms.Label();
        this.labelName = new System.Windows.Forms.Label();
        this.labelLicensedTo = new System.Windows.Forms.Label();
        this.tableLayoutPanelRegInfo = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelRegistration = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelRegInfo.SuspendLayout();
        this.tableLayoutPanelRegistration.SuspendLayout();
        this.tableLayoutPanelButtons.SuspendLayout();
        this.SuspendLayout();
        // 
        // buttonOK
        // 
        this.buttonOK.AutoSize = true;
        this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonOK.Dock = System.Windows.Forms.DockStyle.Right;
        this.buttonOK.Location = new System.Drawing.Point(275, 12);
        this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
        this.buttonOK.MinimumSize = new System.Drawing.Size(90, 0);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new System.Drawing.Size(184, 25);
        this.buttonOK.TabIndex = 0;
        this.buttonOK.Text = "OK";
        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.AutoSize = true;
        this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
        this.buttonCancel.Location = new System.Drawing.Point(465, 12);
        this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 12, 12, 12);
        this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 0);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(161, 25);
        this.buttonCancel.TabIndex = 1;
        this.buttonCancel.Text = "Cancel";
        // 
        // textBoxRegistrationCode
        // 
        this.textBoxRegistrationCode.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxRegistrationCode.Location = new System.Drawing.Point(385, 53);
        this.textBoxRegistrationCode.MinimumSize = new System.Drawing.Size(200, 0);
        this.textBoxRegistrationCode.Name = "textBoxRegistrationCode";
        this.textBoxRegistrationCode.Size = new System.Drawing.Size(232, 19);
        this.textBoxRegistrationCode.TabIndex = 5;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Dock = System.Windows.Forms.DockStyle.Right;
        this.label1.Location = new System.Drawing.Point(3, 50);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(376, 25);
        this.label1.TabIndex = 4;
        this.label1.Text = "Enter your code to register this software:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Dock = System.Windows.Forms.DockStyle.Right;
        this.label2.Location = new System.Drawing.Point(136, 25);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(243, 25);
        this.label2.TabIndex = 2;
        this.label2.Text = "Registration code for evaluation copy:";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // labelTrialCode
        // 
        this.labelTrialCode.AutoSize = true;
        this.labelTrialCode.Dock = System.Windows.Forms.DockStyle.Left;
        this.labelTrialCode.Location = new System.Drawing.Point(385, 25);
        this.labelTrialCode.Name = "labelTrialCode";
        this.labelTrialCode.Size = new System.Drawing.Size(40, 25);
        this.labelTrialCode.TabIndex = 3;
        this.labelTrialCode.Text = "Trial";
        this.labelTrialCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelName
        // 
        this.labelName.AutoSize = true;
        this.labelName.Dock = System.Windows.Forms.DockStyle.Left;
        this.labelName.Location = new System.Drawing.Point(385, 0);
        this.labelName.Name = "labelName";
        this.labelName.Size = new System.Drawing.Size(40, 25);
        this.labelName.TabIndex = 1;
        this.labelName.Text = "Trial";
        this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelLicensedTo
        // 
        this.labelLicensedTo.AutoSize = true;
        this.labelLicensedTo.Dock = System.Windows.Forms.DockStyle.Right;
        this.labelLicensedTo.Location = new System.Drawing.Point(112, 0);
        this.labelLicensedTo.Name = "labelLicensedTo";
        this.labelLicensedTo.Size = new System.Drawing.Size(267, 25);
        this.labelLicensedTo.TabIndex = 0;
        this.labelLicensedTo.Text = "License for this evaluation copy to:";
        this.labelLicensedTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // tableLayoutPanelRegInfo
        // 
        this.tableLayoutPanelRegInfo.AutoSize = true;
        this.tableLayoutPanelRegInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelRegInfo.ColumnCount = 2;
        this.tableLayoutPanelRegInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelRegInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelRegInfo.Controls.Add(this.labelLicensedTo, 0, 0);
        this.tableLayoutPanelRegInfo.Controls.Add(this.textBoxRegistrationCode, 1, 2);
        this.tableLayoutPanelRegInfo.Controls.Add(this.labelTrialCode, 1, 1);
        this.tableLayoutPanelRegInfo.Controls.Add(this.labelName, 1, 0);
        this.tableLayoutPanelRegInfo.Controls.Add(this.label2, 0, 1);
        this.tableLayoutPanelRegInfo.Controls.Add(this.label1, 0, 2);
        this.tableLayoutPanelRegInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelRegInfo.Location = new System.Drawing.Point(12, 12);
        this.tableLayoutPanelRegInfo.Margin = new System.Windows.Forms.Padding(12);
        this.tableLayoutPanelRegInfo.Name = "tableLayoutPanelRegInfo";
        this.tableLayoutPanelRegInfo.RowCount = 3;
        this.tableLayoutPanelRegInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanelRegInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanelRegInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelRegInfo.Size = new System.Drawing.Size(620, 75);
        this.tableLayoutPanelRegInfo.TabIndex = 0;
        // 
        // tableLayoutPanelRegistration
        // 
        this.tableLayoutPanelRegistration.AutoSize = true;
        this.tableLayoutPanelRegistration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelRegistration.ColumnCount = 1;
        this.tableLayoutPanelRegistration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelRegistration.Controls.Add(this.tableLayoutPanelRegInfo, 0, 0);
        this.tableLayoutPanelRegistration.Controls.Add(this.tableLayoutPanelButtons, 0, 1);
        this.tableLayoutPanelRegistration.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelRegistration.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelRegistration.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelRegistration.Name = "tableLayoutPanelRegistration";
        this.tableLayoutPanelRegistration.RowCount = 2;
        this.tableLayoutPanelRegistration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelRegistration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
        this.tableLayoutPanelRegistration.Size = new System.Drawing.Size(644, 154);
        this.tableLayoutPanelRegistration.TabIndex = 0;
        // 
        // tableLayoutPanelButtons
        // 
        this.tableLayoutPanelButtons.AutoSize = true;
        this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanelButtons.BackColor = System.Drawing.SystemColors.Control;
        this.tableLayoutPanelButtons.ColumnCount = 3;
        this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 2, 0);
        this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 1, 0);
        this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelButtons.Location = new System.Drawing.Point(3, 102);
        this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
        this.tableLayoutPanelButtons.RowCount = 1;
        this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelButtons.Size = new System.Drawing.Size(638, 49);
        this.tableLayoutPanelButtons.TabIndex = 1;
        // 
        // Dialog1
        // 
        this.AcceptButton = this.buttonOK;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(644, 154);
        this.ControlBox = false;
        this.Controls.Add(this.tableLayoutPanelRegistration);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Dialog1";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Registration";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Registration_FormClosing);
        this.tableLayoutPanelRegInfo.ResumeLayout(false);
        this.tableLayoutPanelRegInfo.PerformLayout();
        this.tableLayoutPanelRegistration.ResumeLayout(false);
        this.tableLayoutPanelRegistration.PerformLayout();
        this.tableLayoutPanelButtons.ResumeLayout(false);
        this.tableLayoutPanelButtons.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion Designer

    public bool IsRegistered() {
        return isRegistered;
    }

    public System.DateTime GetFirstRunDate() {
        return expireDate;
    }

    private void Registration_FormClosing(object sender, FormClosingEventArgs e) {
        // Put file in hidden mode for further protection
        TurnRegFileHidden();
    }

    private void buttonOK_Click(object sender, System.EventArgs e) {
        string M = "Your registration code is not valid.  Registration code will be a numerical sequence.";
        // expireDate holds the trial start date, so the end of the trial is that start plus
        // expireDays.
        DateTime exp = expireDate.AddDays(expireDays);

        string code = textBoxRegistrationCode.Text.Trim().Replace("-", string.Empty).ToLower();
        if (code == this.permitCode) {
            // Returning without resetting DialogResult lets the OK button's DialogResult close the
            // dialog with OK.
            UpdateFile();
            isRegistered = true;
            return; // OK (Register)
        }

        if (code == this.trialCodeBare) {
            // Trial validation
            if (exp < System.DateTime.Now) {
                M = "Trial period has been expired.  Please contact your representative.";
                MessageBox.Show(M, "Registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting None cancels the close that the OK button's DialogResult would otherwise
                // cause.
                DialogResult = System.Windows.Forms.DialogResult.None; // Don't close. Try again
                textBoxRegistrationCode.Focus();
            } else {
                System.TimeSpan ts = exp.Subtract(System.DateTime.Now);
                // TimeSpan.Days truncates, so adding one counts a partial day: 2 days and 6 hours
                // left shows 3.
                int days = ts.Days + 1;
                M = "You have " + days.ToString() + " (days) left in trial period.";
                MessageBox.Show(M, "Registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return; // OK (Trial)
        }

        MessageBox.Show(M, "Registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
        DialogResult = System.Windows.Forms.DialogResult.None; // Don't close. Try again
        textBoxRegistrationCode.Focus();
    }

    #region Trial Time

    /// <summary>
    /// Builds trialCodeLength digits, each the last digit of a random number in 0..99, with a dash
    /// before every fourth digit after the first; length 8 gives the form 1234-5678. trialCodeBare
    /// drops the dashes so it can be compared with normalized input, and a new code is drawn each
    /// time the dialog is constructed.
    /// </summary>
    private void CreateTrialCode() {
        string s = string.Empty;
        System.Random r = new System.Random();

        for (int i = 0; i < this.trialCodeLength; ++i) {
            if (i != 0 && i % 4 == 0) {
                s += "-";
            }

            int num = r.Next(0, 100);
            string ss = num.ToString();
            ss = ss.Substring(ss.Length - 1);
            s += ss;
        }

        this.trialCode = s;
        this.trialCodeBare = s.Replace("-", string.Empty);
        this.labelTrialCode.Text = this.trialCode;
    }

    /// <summary>
    /// Reconciles the start date passed to the constructor with the one stored in the file so that
    /// both end as the earlier of the two. On a first run the file receives the current time, and a
    /// stored date later than now is pulled back to now. Example: a passed start of day 1 with a
    /// stored day 5 writes day 1 to the file; a passed start of day 10 with a stored day 5 sets
    /// expireDate to day 5.
    /// </summary>
    private void LoadTrialExpireInfo() {
        CreateFile();
        SetOriginalDate(System.DateTime.Now, false);
        System.DateTime dt = LoadOriginalDate();
        if (System.DateTime.Now < dt) {
            dt = System.DateTime.Now;
            SetOriginalDate(dt, true);
        }

        SetEffectiveDate(dt, false);
        if (this.expireDate < dt) {
            dt = this.expireDate;
            SetOriginalDate(dt, true);
        }

        if (dt < this.expireDate) {
            this.expireDate = dt;
            SetEffectiveDate(this.expireDate, true);
        }
    }

    private void CreateFile() {
        try {
            // OpenOrCreate does not truncate, so only the leading name bytes are rewritten and the
            // date and hash further in are kept.
            System.IO.FileStream fs = new System.IO.FileStream(this.trialFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
            byte[] name = System.Text.Encoding.ASCII.GetBytes(Application.ProductName);

            fs.Position = 0;
            fs.Write(name, 0, name.Length);
            fs.Close();
            fs = null;
        } catch {
        }
    }

    private void SetOriginalDate(System.DateTime dt, bool overwrite) {
        System.DateTime oldDate = LoadOriginalDate();

        try {
            // A missing or empty file, or a zero-filled slot, reads as MinValue, so without
            // overwrite only the first run writes a date.
            if (oldDate.Equals(System.DateTime.MinValue) || overwrite) {
                System.IO.FileStream fs = new System.IO.FileStream(this.trialFileName, System.IO.FileMode.OpenOrCreate);
                byte[] b = System.BitConverter.GetBytes(dt.Ticks);
                fs.Position = 256;
                fs.Write(b, 0, b.Length);
                fs.Close();
                fs = null;
            }
        } catch {
        }
    }

    private System.DateTime LoadOriginalDate() {
        System.DateTime dt = System.DateTime.MinValue;

        try {
            if (System.IO.File.Exists(this.trialFileName)) {
                System.IO.FileStream fs = new System.IO.FileStream(this.trialFileName, System.IO.FileMode.Open);

                if (fs.Length != 0) {
                    byte[] b = new byte[8];
                    // If the file ends before byte 264 the read fills fewer bytes; the rest stay
                    // zero and decode as MinValue.
                    fs.Position = 256;
                    fs.Read(b, 0, b.Length);
                    fs.Close();
                    fs = null;
                    long t = System.BitConverter.ToInt64(b, 0);
                    dt = new System.DateTime(t);
                }
            }
        } catch {
        }

        return dt;
    }

    private void SetEffectiveDate(System.DateTime dt, bool overwrite) {
        // Assigns only when no start date is set yet, unless overwrite forces it.
        if (this.expireDate.Equals(System.DateTime.MinValue) || overwrite) {
            this.expireDate = dt;
        }
    }

    #endregion Trial Time

    #region Registration

    private void UpdateFile() {
        try {
            System.IO.FileStream fs = new System.IO.FileStream(this.trialFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);

            int hashCode = this.permitCode.GetHashCode();
            byte[] hashCodeBytes = System.BitConverter.GetBytes(hashCode);

            // This is the same position that ReadFileFromPoint reads; the constructor's offset
            // check keeps the 4 bytes below byte 768.
            fs.Position = 512 + this.fileKeyOffset;
            fs.Write(hashCodeBytes, 0, hashCodeBytes.Length);
            fs.Close();
            fs = null;
        } catch {
        }
    }

    private int ReadFileFromPoint() {
        int hashCode = 0;

        try {
            if (System.IO.File.Exists(this.trialFileName)) {
                System.IO.FileStream fs = new System.IO.FileStream(this.trialFileName, System.IO.FileMode.Open);

                if (fs.Length != 0) {
                    byte[] hashCodeBytes = new byte[4];
                    fs.Position = 512 + this.fileKeyOffset;
                    fs.Read(hashCodeBytes, 0, hashCodeBytes.Length);
                    fs.Close();
                    fs = null;

                    hashCode = System.BitConverter.ToInt32(hashCodeBytes, 0);
                }
            }
        } catch {
        }

        return hashCode;
    }

    #endregion Registration

    #region Misc

    private void TurnRegFileHidden() {
        System.IO.FileInfo appInfo = new System.IO.FileInfo(Application.ExecutablePath);
        System.IO.FileInfo reg = new System.IO.FileInfo(this.trialFileName);

        // Replaces all attributes with Hidden alone, then copies the executable's last write time
        // onto all three of the file's timestamps.
        reg.Attributes = System.IO.FileAttributes.Hidden;
        reg.CreationTime = appInfo.LastWriteTime;
        reg.LastWriteTime = appInfo.LastWriteTime;
        reg.LastAccessTime = appInfo.LastWriteTime;
    }

    #endregion Misc
}
