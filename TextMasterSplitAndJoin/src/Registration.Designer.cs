namespace TextMasterSplitAndJoin
{
    using System.Windows.Forms;

    public partial class Registration : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblKey;
        private TextBox txtKey;
        private Button btnBrowse;
        private Button btnCheck;
        private Label lblResult;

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
            this.lblKey = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Location = new System.Drawing.Point( 12, 15 );
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size( 68, 13 );
            this.lblKey.TabIndex = 0;
            this.lblKey.Text = "Key file (001)";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point( 100, 12 );
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size( 250, 20 );
            this.txtKey.TabIndex = 1;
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
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point( 311, 42 );
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size( 75, 23 );
            this.btnCheck.TabIndex = 3;
            this.btnCheck.Text = "Import";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler( this.btnCheck_Click );
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point( 12, 42 );
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size( 293, 60 );
            this.lblResult.TabIndex = 4;
            // 
            // Registration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 398, 110 );
            this.Controls.Add( this.lblResult );
            this.Controls.Add( this.btnCheck );
            this.Controls.Add( this.btnBrowse );
            this.Controls.Add( this.txtKey );
            this.Controls.Add( this.lblKey );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Registration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Import Keys";
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
