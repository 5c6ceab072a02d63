namespace ElectionParser
{
    partial class FormPrefs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxUserid = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxDatabase = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePickerElection = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxUrl = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxResultsUrl = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxApikey = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownFrequency = new System.Windows.Forms.NumericUpDown();
            this.checkBoxIgnoreOverrides = new System.Windows.Forms.CheckBox();
            this.checkBoxTimeline = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequency)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "MySQL Server";
            // 
            // textBoxServer
            // 
            this.textBoxServer.Location = new System.Drawing.Point(140, 15);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(300, 20);
            this.textBoxServer.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "MySQL Port";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownPort.Location = new System.Drawing.Point(140, 43);
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(300, 20);
            this.numericUpDownPort.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 74);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "MySQL User ID";
            // 
            // textBoxUserid
            // 
            this.textBoxUserid.Location = new System.Drawing.Point(140, 71);
            this.textBoxUserid.Name = "textBoxUserid";
            this.textBoxUserid.Size = new System.Drawing.Size(300, 20);
            this.textBoxUserid.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 102);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "MySQL Password";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(140, 99);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(300, 20);
            this.textBoxPassword.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 130);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "Database";
            // 
            // comboBoxDatabase
            // 
            this.comboBoxDatabase.Items.AddRange(new object[] {
            "election_on",
            "election_mb",
            "election_ab",
            "election_bc",
            "election_nb",
            "election_nl",
            "election_ns",
            "election_pe",
            "election_qc",
            "election_sk",
            "election_fed"});
            this.comboBoxDatabase.Location = new System.Drawing.Point(140, 127);
            this.comboBoxDatabase.Name = "comboBoxDatabase";
            this.comboBoxDatabase.Size = new System.Drawing.Size(300, 20);
            this.comboBoxDatabase.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 158);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "Election Date";
            // 
            // dateTimePickerElection
            // 
            this.dateTimePickerElection.Location = new System.Drawing.Point(140, 155);
            this.dateTimePickerElection.Name = "dateTimePickerElection";
            this.dateTimePickerElection.Size = new System.Drawing.Size(300, 20);
            this.dateTimePickerElection.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 186);
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            this.label7.Text = "Election Feed URL";
            // 
            // textBoxUrl
            // 
            this.textBoxUrl.Location = new System.Drawing.Point(140, 183);
            this.textBoxUrl.Name = "textBoxUrl";
            this.textBoxUrl.Size = new System.Drawing.Size(300, 20);
            this.textBoxUrl.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 214);
            this.label8.Name = "label8";
            this.label8.TabIndex = 14;
            this.label8.Text = "Results Feed URL";
            // 
            // textBoxResultsUrl
            // 
            this.textBoxResultsUrl.Location = new System.Drawing.Point(140, 211);
            this.textBoxResultsUrl.Name = "textBoxResultsUrl";
            this.textBoxResultsUrl.Size = new System.Drawing.Size(300, 20);
            this.textBoxResultsUrl.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 242);
            this.label9.Name = "label9";
            this.label9.TabIndex = 16;
            this.label9.Text = "API Key";
            // 
            // textBoxApikey
            // 
            this.textBoxApikey.Location = new System.Drawing.Point(140, 239);
            this.textBoxApikey.Name = "textBoxApikey";
            this.textBoxApikey.Size = new System.Drawing.Size(300, 20);
            this.textBoxApikey.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 270);
            this.label10.Name = "label10";
            this.label10.TabIndex = 18;
            this.label10.Text = "Read Frequency (s)";
            // 
            // numericUpDownFrequency
            // 
            this.numericUpDownFrequency.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDownFrequency.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrequency.Location = new System.Drawing.Point(140, 267);
            this.numericUpDownFrequency.Name = "numericUpDownFrequency";
            this.numericUpDownFrequency.Size = new System.Drawing.Size(300, 20);
            this.numericUpDownFrequency.TabIndex = 19;
            // 
            // checkBoxIgnoreOverrides
            // 
            this.checkBoxIgnoreOverrides.AutoSize = true;
            this.checkBoxIgnoreOverrides.Location = new System.Drawing.Point(140, 295);
            this.checkBoxIgnoreOverrides.Name = "checkBoxIgnoreOverrides";
            this.checkBoxIgnoreOverrides.TabIndex = 20;
            this.checkBoxIgnoreOverrides.Text = "Ignore Manual Overrides";
            this.checkBoxIgnoreOverrides.UseVisualStyleBackColor = true;
            // 
            // checkBoxTimeline
            // 
            this.checkBoxTimeline.AutoSize = true;
            this.checkBoxTimeline.Location = new System.Drawing.Point(140, 319);
            this.checkBoxTimeline.Name = "checkBoxTimeline";
            this.checkBoxTimeline.TabIndex = 21;
            this.checkBoxTimeline.Text = "Write Timeline Data";
            this.checkBoxTimeline.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(284, 353);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(365, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormPrefs
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(454, 388);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.checkBoxTimeline);
            this.Controls.Add(this.checkBoxIgnoreOverrides);
            this.Controls.Add(this.numericUpDownFrequency);
            this.Controls.Add(this.textBoxApikey);
            this.Controls.Add(this.textBoxResultsUrl);
            this.Controls.Add(this.textBoxUrl);
            this.Controls.Add(this.dateTimePickerElection);
            this.Controls.Add(this.comboBoxDatabase);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.textBoxUserid);
            this.Controls.Add(this.numericUpDownPort);
            this.Controls.Add(this.textBoxServer);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrefs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequency)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxServer;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.TextBox textBoxUserid;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.ComboBox comboBoxDatabase;
        private System.Windows.Forms.DateTimePicker dateTimePickerElection;
        private System.Windows.Forms.TextBox textBoxUrl;
        private System.Windows.Forms.TextBox textBoxResultsUrl;
        private System.Windows.Forms.TextBox textBoxApikey;
        private System.Windows.Forms.NumericUpDown numericUpDownFrequency;
        private System.Windows.Forms.CheckBox checkBoxIgnoreOverrides;
        private System.Windows.Forms.CheckBox checkBoxTimeline;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
