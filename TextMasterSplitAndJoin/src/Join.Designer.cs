namespace TextMasterSplitAndJoin
{
    using System.Windows.Forms;

    public partial class Join : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblFile;
        private TextBox txtFile;
        private Button btnBrowse;
        private Button btnJoin;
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
            this.btnJoin = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point( 12, 15 );
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size( 78, 13 );
            this.lblFile.TabIndex = 0;
            this.lblFile.Text = "First part (.001)";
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
            // btnJoin
            // 
            this.btnJoin.Location = new System.Drawing.Point( 311, 42 );
            this.btnJoin.Name = "btnJoin";
            this.btnJoin.Size = new System.Drawing.Size( 75, 23 );
            this.btnJoin.TabIndex = 3;
            this.btnJoin.Text = "Join";
            this.btnJoin.UseVisualStyleBackColor = true;
            this.btnJoin.Click += new System.EventHandler( this.btnJoin_Click );
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point( 12, 42 );
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size( 293, 40 );
            this.lblStatus.TabIndex = 4;
            // 
            // Join
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 398, 90 );
            this.Controls.Add( this.lblStatus );
            this.Controls.Add( this.btnJoin );
            this.Controls.Add( this.btnBrowse );
            this.Controls.Add( this.txtFile );
            this.Controls.Add( this.lblFile );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Join";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "File Join";
            this.Load += new System.EventHandler( this.Join_Load );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
