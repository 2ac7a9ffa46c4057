using TextMasterSplitAndJoin.Properties;

namespace TextMasterSplitAndJoin
{
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for MainFrom.
    /// </summary>
    public partial class MainFrom : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button btnSplit;
        private Button btnJoin;
        private Button btnExit;
        private GroupBox gbSplit;
        private GroupBox gbJoin;
        private Label label1;
        private Label lblJoin;
        private ToolTip toolTip1;
        private Button btnBuy;
        private GroupBox groupBox1;
        private Button btnKeys;
        private Button btnHelp;
        private Button btnMobile;
        private GroupBox gbBuyNow;
        private Label label2;
        private GroupBox gbHelp;
        private Label label3;
        private GroupBox gbKeys;
        private Label label4;
        private GroupBox gbMobile;
        private Label label5;
        private Button btnSetup;
        private GroupBox gbSetup;
        private Label label6;
        private GroupBox groupBox3;
        private GroupBox gbExit;
        private Label label7;
        private Form1 frmSplit;
        private Join frmJoin;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrom));
            this.gbSplit = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbJoin = new System.Windows.Forms.GroupBox();
            this.lblJoin = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSetup = new System.Windows.Forms.Button();
            this.btnMobile = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnKeys = new System.Windows.Forms.Button();
            this.btnBuy = new System.Windows.Forms.Button();
            this.btnJoin = new System.Windows.Forms.Button();
            this.btnSplit = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbBuyNow = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gbHelp = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbKeys = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.gbMobile = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gbSetup = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gbExit = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.gbSplit.SuspendLayout();
            this.gbJoin.SuspendLayout();
            this.gbBuyNow.SuspendLayout();
            this.gbHelp.SuspendLayout();
            this.gbKeys.SuspendLayout();
            this.gbMobile.SuspendLayout();
            this.gbSetup.SuspendLayout();
            this.gbExit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSplit
            // 
            this.gbSplit.Controls.Add( this.label1 );
            this.gbSplit.Enabled = false;
            this.gbSplit.Location = new System.Drawing.Point( 86, 8 );
            this.gbSplit.Name = "gbSplit";
            this.gbSplit.Size = new System.Drawing.Size( 104, 55 );
            this.gbSplit.TabIndex = 3;
            this.gbSplit.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)) );
            this.label1.Location = new System.Drawing.Point( 17, 22 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 72, 13 );
            this.label1.TabIndex = 0;
            this.label1.Text = "FILE SPLIT";
            this.label1.Click += new System.EventHandler( this.label1_Click );
            // 
            // gbJoin
            // 
            this.gbJoin.Controls.Add( this.lblJoin );
            this.gbJoin.Enabled = false;
            this.gbJoin.Location = new System.Drawing.Point( 86, 78 );
            this.gbJoin.Name = "gbJoin";
            this.gbJoin.Size = new System.Drawing.Size( 104, 55 );
            this.gbJoin.TabIndex = 4;
            this.gbJoin.TabStop = false;
            // 
            // lblJoin
            // 
            this.lblJoin.AutoSize = true;
            this.lblJoin.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)) );
            this.lblJoin.Location = new System.Drawing.Point( 17, 24 );
            this.lblJoin.Name = "lblJoin";
            this.lblJoin.Size = new System.Drawing.Size( 65, 13 );
            this.lblJoin.TabIndex = 0;
            this.lblJoin.Text = "FILE JOIN";
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Image = global::TextMasterSplitAndJoin.Properties.Resources.quit_24_hot;
            this.btnExit.Location = new System.Drawing.Point( 12, 467 );
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size( 75, 47 );
            this.btnExit.TabIndex = 2;
            this.toolTip1.SetToolTip( this.btnExit, "Exit File Split & Join" );
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.MouseLeave += new System.EventHandler( this.btnExit_MouseLeave );
            this.btnExit.Click += new System.EventHandler( this.btnExit_Click );
            this.btnExit.MouseEnter += new System.EventHandler( this.btnExit_MouseEnter );
            // 
            // btnSetup
            // 
            this.btnSetup.Image = global::TextMasterSplitAndJoin.Properties.Resources.conf_16_hot;
            this.btnSetup.Location = new System.Drawing.Point( 12, 161 );
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size( 75, 47 );
            this.btnSetup.TabIndex = 10;
            this.toolTip1.SetToolTip( this.btnSetup, "E-Mail Settings" );
            this.btnSetup.UseVisualStyleBackColor = true;
            this.btnSetup.MouseLeave += new System.EventHandler( this.btnSetup_MouseLeave );
            this.btnSetup.Click += new System.EventHandler( this.btnSetup_Click );
            this.btnSetup.Leave += new System.EventHandler( this.btnSetup_Leave );
            this.btnSetup.Enter += new System.EventHandler( this.btnSetup_Enter );
            this.btnSetup.MouseEnter += new System.EventHandler( this.btnSetup_MouseEnter );
            // 
            // btnMobile
            // 
            this.btnMobile.Image = global::TextMasterSplitAndJoin.Properties.Resources.phone_16_hot;
            this.btnMobile.Location = new System.Drawing.Point( 12, 389 );
            this.btnMobile.Name = "btnMobile";
            this.btnMobile.Size = new System.Drawing.Size( 75, 47 );
            this.btnMobile.TabIndex = 9;
            this.toolTip1.SetToolTip( this.btnMobile, "Download Mobile  Any File Split And Join" );
            this.btnMobile.UseVisualStyleBackColor = true;
            this.btnMobile.MouseLeave += new System.EventHandler( this.btnMobile_Leave );
            this.btnMobile.Click += new System.EventHandler( this.btnMobile_Click );
            this.btnMobile.Leave += new System.EventHandler( this.btnMobile_Leave );
            this.btnMobile.Enter += new System.EventHandler( this.btnMobile_Enter );
            this.btnMobile.MouseEnter += new System.EventHandler( this.btnMobile_Enter );
            // 
            // btnHelp
            // 
            this.btnHelp.Image = global::TextMasterSplitAndJoin.Properties.Resources.help_16_hot;
            this.btnHelp.Location = new System.Drawing.Point( 12, 218 );
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size( 75, 47 );
            this.btnHelp.TabIndex = 8;
            this.toolTip1.SetToolTip( this.btnHelp, "On-Line Help" );
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.MouseLeave += new System.EventHandler( this.btnHelp_Leave );
            this.btnHelp.Click += new System.EventHandler( this.btnHelp_Click );
            this.btnHelp.Leave += new System.EventHandler( this.btnHelp_Leave );
            this.btnHelp.Enter += new System.EventHandler( this.btnHelp_Enter );
            this.btnHelp.MouseEnter += new System.EventHandler( this.btnHelp_Enter );
            // 
            // btnKeys
            // 
            this.btnKeys.Image = global::TextMasterSplitAndJoin.Properties.Resources.lock_remove_16_hot;
            this.btnKeys.Location = new System.Drawing.Point( 12, 275 );
            this.btnKeys.Name = "btnKeys";
            this.btnKeys.Size = new System.Drawing.Size( 75, 47 );
            this.btnKeys.TabIndex = 7;
            this.toolTip1.SetToolTip( this.btnKeys, "Import Keys" );
            this.btnKeys.UseVisualStyleBackColor = true;
            this.btnKeys.MouseLeave += new System.EventHandler( this.btnKeys_Leave );
            this.btnKeys.Click += new System.EventHandler( this.btnKeys_Click );
            this.btnKeys.Leave += new System.EventHandler( this.btnKeys_Leave );
            this.btnKeys.Enter += new System.EventHandler( this.btnKeys_Enter );
            this.btnKeys.MouseEnter += new System.EventHandler( this.btnKeys_Enter );
            // 
            // btnBuy
            // 
            this.btnBuy.Image = global::TextMasterSplitAndJoin.Properties.Resources.shoppingcart_16_hot;
            this.btnBuy.Location = new System.Drawing.Point( 12, 332 );
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size( 75, 47 );
            this.btnBuy.TabIndex = 5;
            this.toolTip1.SetToolTip( this.btnBuy, "Buy Now" );
            this.btnBuy.UseVisualStyleBackColor = true;
            this.btnBuy.MouseLeave += new System.EventHandler( this.btnBuy_Leave );
            this.btnBuy.Click += new System.EventHandler( this.btnBuy_Click );
            this.btnBuy.Leave += new System.EventHandler( this.btnBuy_Leave );
            this.btnBuy.Enter += new System.EventHandler( this.btnBuy_Enter );
            this.btnBuy.MouseEnter += new System.EventHandler( this.btnBuy_Enter );
            // 
            // btnJoin
            // 
            this.btnJoin.Image = global::TextMasterSplitAndJoin.Properties.Resources.redjoin1;
            this.btnJoin.Location = new System.Drawing.Point( 12, 85 );
            this.btnJoin.Name = "btnJoin";
            this.btnJoin.Size = new System.Drawing.Size( 75, 47 );
            this.btnJoin.TabIndex = 1;
            this.toolTip1.SetToolTip( this.btnJoin, "File Join" );
            this.btnJoin.UseVisualStyleBackColor = true;
            this.btnJoin.MouseLeave += new System.EventHandler( this.btnJoin_MouseLeave );
            this.btnJoin.Click += new System.EventHandler( this.btnJoin_Click );
            this.btnJoin.MouseEnter += new System.EventHandler( this.btnJoin_MouseEnter );
            // 
            // btnSplit
            // 
            this.btnSplit.Image = global::TextMasterSplitAndJoin.Properties.Resources.redsplit1;
            this.btnSplit.Location = new System.Drawing.Point( 12, 15 );
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.Size = new System.Drawing.Size( 75, 47 );
            this.btnSplit.TabIndex = 0;
            this.toolTip1.SetToolTip( this.btnSplit, "File Split" );
            this.btnSplit.UseVisualStyleBackColor = true;
            this.btnSplit.MouseLeave += new System.EventHandler( this.btnSplit_MouseLeave );
            this.btnSplit.Click += new System.EventHandler( this.btnSplit_Click );
            this.btnSplit.MouseEnter += new System.EventHandler( this.btnSplit_MouseEnter );
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point( 12, 139 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 178, 10 );
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // gbBuyNow
            // 
            this.gbBuyNow.Controls.Add( this.label2 );
            this.gbBuyNow.Enabled = false;
            this.gbBuyNow.Location = new System.Drawing.Point( 86, 326 );
            this.gbBuyNow.Name = "gbBuyNow";
            this.gbBuyNow.Size = new System.Drawing.Size( 104, 53 );
            this.gbBuyNow.TabIndex = 5;
            this.gbBuyNow.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 23, 23 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 59, 13 );
            this.label2.TabIndex = 0;
            this.label2.Text = "BUY NOW";
            // 
            // gbHelp
            // 
            this.gbHelp.Controls.Add( this.label3 );
            this.gbHelp.Enabled = false;
            this.gbHelp.Location = new System.Drawing.Point( 86, 212 );
            this.gbHelp.Name = "gbHelp";
            this.gbHelp.Size = new System.Drawing.Size( 104, 53 );
            this.gbHelp.TabIndex = 6;
            this.gbHelp.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 14, 23 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 78, 13 );
            this.label3.TabIndex = 0;
            this.label3.Text = "ONLINE HELP";
            // 
            // gbKeys
            // 
            this.gbKeys.Controls.Add( this.label4 );
            this.gbKeys.Enabled = false;
            this.gbKeys.Location = new System.Drawing.Point( 86, 269 );
            this.gbKeys.Name = "gbKeys";
            this.gbKeys.Size = new System.Drawing.Size( 104, 53 );
            this.gbKeys.TabIndex = 7;
            this.gbKeys.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 7, 23 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 88, 13 );
            this.label4.TabIndex = 0;
            this.label4.Text = "REGISTRATION";
            // 
            // gbMobile
            // 
            this.gbMobile.Controls.Add( this.label5 );
            this.gbMobile.Enabled = false;
            this.gbMobile.Location = new System.Drawing.Point( 86, 383 );
            this.gbMobile.Name = "gbMobile";
            this.gbMobile.Size = new System.Drawing.Size( 104, 53 );
            this.gbMobile.TabIndex = 8;
            this.gbMobile.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 12, 23 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 75, 13 );
            this.label5.TabIndex = 0;
            this.label5.Text = "MOBILE VER.";
            // 
            // gbSetup
            // 
            this.gbSetup.Controls.Add( this.label6 );
            this.gbSetup.Enabled = false;
            this.gbSetup.Location = new System.Drawing.Point( 86, 155 );
            this.gbSetup.Name = "gbSetup";
            this.gbSetup.Size = new System.Drawing.Size( 104, 53 );
            this.gbSetup.TabIndex = 7;
            this.gbSetup.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point( 19, 23 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 70, 13 );
            this.label6.TabIndex = 0;
            this.label6.Text = "CONFIGURE";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point( 12, 445 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size( 178, 10 );
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            // 
            // gbExit
            // 
            this.gbExit.Controls.Add( this.label7 );
            this.gbExit.Enabled = false;
            this.gbExit.Location = new System.Drawing.Point( 86, 461 );
            this.gbExit.Name = "gbExit";
            this.gbExit.Size = new System.Drawing.Size( 104, 53 );
            this.gbExit.TabIndex = 9;
            this.gbExit.TabStop = false;
            this.gbExit.Enter += new System.EventHandler( this.gbExit_Enter );
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)) );
            this.label7.Location = new System.Drawing.Point( 33, 23 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 35, 13 );
            this.label7.TabIndex = 0;
            this.label7.Text = "EXIT";
            // 
            // MainFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size( 198, 523 );
            this.Controls.Add( this.gbExit );
            this.Controls.Add( this.groupBox3 );
            this.Controls.Add( this.gbSetup );
            this.Controls.Add( this.btnSetup );
            this.Controls.Add( this.gbMobile );
            this.Controls.Add( this.gbKeys );
            this.Controls.Add( this.gbHelp );
            this.Controls.Add( this.gbBuyNow );
            this.Controls.Add( this.btnMobile );
            this.Controls.Add( this.btnHelp );
            this.Controls.Add( this.btnKeys );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.btnBuy );
            this.Controls.Add( this.gbJoin );
            this.Controls.Add( this.gbSplit );
            this.Controls.Add( this.btnExit );
            this.Controls.Add( this.btnJoin );
            this.Controls.Add( this.btnSplit );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject( "$this.Icon" )));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainFrom";
            this.Text = "File Split & Join";
            this.Load += new System.EventHandler( this.MainFrom_Load );
            this.gbSplit.ResumeLayout( false );
            this.gbSplit.PerformLayout();
            this.gbJoin.ResumeLayout( false );
            this.gbJoin.PerformLayout();
            this.gbBuyNow.ResumeLayout( false );
            this.gbBuyNow.PerformLayout();
            this.gbHelp.ResumeLayout( false );
            this.gbHelp.PerformLayout();
            this.gbKeys.ResumeLayout( false );
            this.gbKeys.PerformLayout();
            this.gbMobile.ResumeLayout( false );
            this.gbMobile.PerformLayout();
            this.gbSetup.ResumeLayout( false );
            this.gbSetup.PerformLayout();
            this.gbExit.ResumeLayout( false );
            this.gbExit.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion
    }
}
