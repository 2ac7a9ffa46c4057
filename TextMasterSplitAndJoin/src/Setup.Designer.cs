namespace TextMasterSplitAndJoin
{
    using System.Windows.Forms;

    public partial class Setup : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ListBox lbEntries;
        private Button btnAdd;
        private Button btnRemove;
        private Label lblServer;
        private TextBox txtServer;
        private Label lblPort;
        private NumericUpDown nudPort;
        private Label lblSender;
        private TextBox txtSender;
        private Button btnOK;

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
            this.lbEntries = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.lblSender = new System.Windows.Forms.Label();
            this.txtSender = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize) (this.nudPort)).BeginInit();
            this.SuspendLayout();
            // 
            // lbEntries
            // 
            this.lbEntries.Location = new System.Drawing.Point( 12, 12 );
            this.lbEntries.Name = "lbEntries";
            this.lbEntries.Size = new System.Drawing.Size( 300, 121 );
            this.lbEntries.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point( 318, 12 );
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size( 75, 23 );
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler( this.btnAdd_Click );
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point( 318, 41 );
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size( 75, 23 );
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler( this.btnRemove_Click );
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point( 12, 145 );
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size( 70, 13 );
            this.lblServer.TabIndex = 3;
            this.lblServer.Text = "SMTP server";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point( 100, 142 );
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size( 212, 20 );
            this.txtServer.TabIndex = 4;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point( 12, 171 );
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size( 26, 13 );
            this.lblPort.TabIndex = 5;
            this.lblPort.Text = "Port";
            // 
            // nudPort
            // 
            this.nudPort.Location = new System.Drawing.Point( 100, 169 );
            this.nudPort.Maximum = new decimal( new int[] { 65535, 0, 0, 0 } );
            this.nudPort.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new System.Drawing.Size( 80, 20 );
            this.nudPort.TabIndex = 6;
            this.nudPort.Value = new decimal( new int[] { 25, 0, 0, 0 } );
            // 
            // lblSender
            // 
            this.lblSender.AutoSize = true;
            this.lblSender.Location = new System.Drawing.Point( 12, 197 );
            this.lblSender.Name = "lblSender";
            this.lblSender.Size = new System.Drawing.Size( 41, 13 );
            this.lblSender.TabIndex = 7;
            this.lblSender.Text = "Sender";
            // 
            // txtSender
            // 
            this.txtSender.Location = new System.Drawing.Point( 100, 194 );
            this.txtSender.Name = "txtSender";
            this.txtSender.Size = new System.Drawing.Size( 212, 20 );
            this.txtSender.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point( 318, 192 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
            // 
            // Setup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 405, 227 );
            this.Controls.Add( this.btnOK );
            this.Controls.Add( this.txtSender );
            this.Controls.Add( this.lblSender );
            this.Controls.Add( this.nudPort );
            this.Controls.Add( this.lblPort );
            this.Controls.Add( this.txtServer );
            this.Controls.Add( this.lblServer );
            this.Controls.Add( this.btnRemove );
            this.Controls.Add( this.btnAdd );
            this.Controls.Add( this.lbEntries );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "E-Mail Settings";
            this.Load += new System.EventHandler( this.Setup_Load );
            ((System.ComponentModel.ISupportInitialize) (this.nudPort)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
