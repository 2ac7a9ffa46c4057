namespace TextMasterSplitAndJoin
{
    using System.Windows.Forms;

    public partial class Welcome : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblWelcome;
        private CheckBox chkShowAtStart;
        private Button btnClose;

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
            this.lblWelcome = new System.Windows.Forms.Label();
            this.chkShowAtStart = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.Location = new System.Drawing.Point( 12, 12 );
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size( 296, 60 );
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "FILE SPLIT cuts a file into parts of the size you choose and can mail them. FILE JOIN puts the parts back together.";
            // 
            // chkShowAtStart
            // 
            this.chkShowAtStart.AutoSize = true;
            this.chkShowAtStart.Location = new System.Drawing.Point( 12, 84 );
            this.chkShowAtStart.Name = "chkShowAtStart";
            this.chkShowAtStart.Size = new System.Drawing.Size( 168, 17 );
            this.chkShowAtStart.TabIndex = 1;
            this.chkShowAtStart.Text = "Show this window at start";
            this.chkShowAtStart.UseVisualStyleBackColor = true;
            this.chkShowAtStart.CheckedChanged += new System.EventHandler( this.chkShowAtStart_CheckedChanged );
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point( 233, 80 );
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size( 75, 23 );
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler( this.btnClose_Click );
            // 
            // Welcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 320, 115 );
            this.Controls.Add( this.btnClose );
            this.Controls.Add( this.chkShowAtStart );
            this.Controls.Add( this.lblWelcome );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Welcome";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Welcome";
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
