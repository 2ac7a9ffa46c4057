namespace TextMasterSplitAndJoin
{
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblFile;
        private TextBox txtFile;
        private Button btnBrowse;
        private Label lblSize;
        private NumericUpDown nudSize;
        private CheckBox chkMail;
        private ComboBox cbEntries;
        private Button btnSplit;
        private Label lblStatus;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblSize = new System.Windows.Forms.Label();
            this.nudSize = new System.Windows.Forms.NumericUpDown();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.cbEntries = new System.Windows.Forms.ComboBox();
            this.btnSplit = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize) (this.nudSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point( 12, 15 );
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size( 23, 13 );
            this.lblFile.TabIndex = 0;
            this.lblFile.Text = "File";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point( 100, 12 );
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size( 250, 20 );
            this.txtFile.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point( 356, 10 );
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size( 30, 23 );
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler( this.btnBrowse_Click );
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point( 12, 44 );
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size( 75, 13 );
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "Part size (KB)";
            // 
            // nudSize
            // 
            this.nudSize.Location = new System.Drawing.Point( 100, 42 );
            this.nudSize.Maximum = new decimal( new int[] { 100000000, 0, 0, 0 } );
            this.nudSize.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.nudSize.Name = "nudSize";
            this.nudSize.Size = new System.Drawing.Size( 100, 20 );
            this.nudSize.TabIndex = 4;
            this.nudSize.Value = new decimal( new int[] { 1440, 0, 0, 0 } );
            // 
            // chkMail
            // 
            this.chkMail.AutoSize = true;
            this.chkMail.Location = new System.Drawing.Point( 12, 72 );
            this.chkMail.Name = "chkMail";
            this.chkMail.Size = new System.Drawing.Size( 82, 17 );
            this.chkMail.TabIndex = 5;
            this.chkMail.Text = "Mail parts to";
            this.chkMail.UseVisualStyleBackColor = true;
            this.chkMail.CheckedChanged += new System.EventHandler( this.chkMail_CheckedChanged );
            // 
            // cbEntries
            // 
            this.cbEntries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEntries.Enabled = false;
            this.cbEntries.Location = new System.Drawing.Point( 100, 70 );
            this.cbEntries.Name = "cbEntries";
            this.cbEntries.Size = new System.Drawing.Size( 286, 21 );
            this.cbEntries.TabIndex = 6;
            // 
            // btnSplit
            // 
            this.btnSplit.Location = new System.Drawing.Point( 311, 100 );
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.Size = new System.Drawing.Size( 75, 23 );
            this.btnSplit.TabIndex = 7;
            this.btnSplit.Text = "Split";
            this.btnSplit.UseVisualStyleBackColor = true;
            this.btnSplit.Click += new System.EventHandler( this.btnSplit_Click );
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point( 12, 100 );
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size( 293, 40 );
            this.lblStatus.TabIndex = 8;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 398, 145 );
            this.Controls.Add( this.lblStatus );
            this.Controls.Add( this.btnSplit );
            this.Controls.Add( this.cbEntries );
            this.Controls.Add( this.chkMail );
            this.Controls.Add( this.nudSize );
            this.Controls.Add( this.lblSize );
            this.Controls.Add( this.btnBrowse );
            this.Controls.Add( this.txtFile );
            this.Controls.Add( this.lblFile );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "File Split";
            this.Load += new System.EventHandler( this.Form1_Load );
            ((System.ComponentModel.ISupportInitialize) (this.nudSize)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
