namespace TextMasterSplitAndJoin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class InputDoubleValue : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonCancel;
        public System.Windows.Forms.TextBox txtValue;
        public System.Windows.Forms.TextBox txtValue2;
        public System.Windows.Forms.Label lblValue2;
        public ToolStripButton toolStripButtonOK;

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
            this.lblName = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.txtValue2 = new System.Windows.Forms.TextBox();
            this.toolStripButtonOK = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point( 12, 34 );
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size( 35, 13 );
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point( 91, 31 );
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size( 240, 20 );
            this.txtValue.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOK,
            this.toolStripButtonCancel} );
            this.toolStrip1.Location = new System.Drawing.Point( 0, 0 );
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size( 337, 25 );
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonCancel
            // 
            this.toolStripButtonCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCancel.Image = global::TextMasterSplitAndJoin.Properties.Resources.ok_cancel_16_hot;
            this.toolStripButtonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCancel.Name = "toolStripButtonCancel";
            this.toolStripButtonCancel.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonCancel.Text = "Cancel";
            this.toolStripButtonCancel.Click += new System.EventHandler( this.toolStripButtonCancel_Click );
            // 
            // lblValue2
            // 
            this.lblValue2.AutoSize = true;
            this.lblValue2.Location = new System.Drawing.Point( 12, 57 );
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size( 45, 13 );
            this.lblValue2.TabIndex = 3;
            this.lblValue2.Text = "Address";
            // 
            // txtValue2
            // 
            this.txtValue2.Location = new System.Drawing.Point( 91, 57 );
            this.txtValue2.Name = "txtValue2";
            this.txtValue2.Size = new System.Drawing.Size( 240, 20 );
            this.txtValue2.TabIndex = 4;
            // 
            // toolStripButtonOK
            // 
            this.toolStripButtonOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOK.Image = global::TextMasterSplitAndJoin.Properties.Resources.ok_config_16_hot;
            this.toolStripButtonOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOK.Name = "toolStripButtonOK";
            this.toolStripButtonOK.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButtonOK.Text = "OK";
            this.toolStripButtonOK.Click += new System.EventHandler( this.toolStripButtonOK_Click );
            // 
            // InputDoubleValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 337, 85 );
            this.Controls.Add( this.txtValue2 );
            this.Controls.Add( this.lblValue2 );
            this.Controls.Add( this.toolStrip1 );
            this.Controls.Add( this.txtValue );
            this.Controls.Add( this.lblName );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputDoubleValue";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Enter Values";
            this.TopMost = true;
            this.Load += new System.EventHandler( this.InputDoubleValue_Load );
            this.toolStrip1.ResumeLayout( false );
            this.toolStrip1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion

        public bool Canceled = true;

        public InputDoubleValue()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        private void InputDoubleValue_Load( object sender, EventArgs e )
        {
        }

        private void toolStripButtonOK_Click( object sender, EventArgs e )
        {
            if (this.txtValue.Text.Trim() != string.Empty)
            {
                this.Canceled = false;
            }
            else
            {
                this.Canceled = true;
            }

            this.Close();
        }

        private void toolStripButtonCancel_Click( object sender, EventArgs e )
        {
            this.Canceled = true;
            this.Close();
        }
    }
}
