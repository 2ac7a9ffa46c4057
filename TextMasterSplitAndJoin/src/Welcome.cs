namespace TextMasterSplitAndJoin
{
    using System;
    using System.Windows.Forms;
    using Properties;

    /// <summary>
    /// The window that greets the user at start while Settings.Welcome is true.
    /// </summary>
    public partial class Welcome : Form
    {
        #region Constructors

        public Welcome()
        {
            this.InitializeComponent();
            this.chkShowAtStart.Checked = Settings.Default.Welcome;
        }

        #endregion

        #region Methods

        /// <summary>
        /// With the box cleared, the next start reopens the window used last instead of this one.
        /// </summary>
        private void chkShowAtStart_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.Welcome = this.chkShowAtStart.Checked;
            Settings.Default.Save();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
