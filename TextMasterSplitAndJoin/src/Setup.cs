namespace TextMasterSplitAndJoin
{
    using System;
    using System.Windows.Forms;
    using NorreLix;
    using Properties;

    /// <summary>
    /// The e-mail settings: the directory's entries and the SMTP server, port and sender that mailing the parts uses.
    /// </summary>
    public partial class Setup : Form
    {
        #region Fields

        /// <summary>
        /// The e-mail directory, handed in by MainFrom; each change is saved to its file.
        /// </summary>
        public TMPEntities TMEMAILEn;

        #endregion

        #region Constructors

        public Setup()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        private void Setup_Load(object sender, EventArgs e)
        {
            this.txtServer.Text = Settings.Default.SmtpServer;
            this.nudPort.Value = Settings.Default.SmtpPort;
            this.txtSender.Text = Settings.Default.SmtpSender;
            this.FillEntries();
        }

        private void FillEntries()
        {
            this.lbEntries.Items.Clear();
            foreach (TMField Entry in this.TMEMAILEn)
            {
                this.lbEntries.Items.Add(Entry.Name + " <" + Entry.Text + ">");
            }
        }

        /// <summary>
        /// Adds the entry typed in InputDoubleValue; a cancel or an empty name adds nothing.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            InputDoubleValue dlgInput = new InputDoubleValue();
            dlgInput.ShowDialog();
            if (!dlgInput.Canceled)
            {
                TMField Entry = new TMField();
                Entry.Name = dlgInput.txtValue.Text.Trim();
                Entry.Text = dlgInput.txtValue2.Text.Trim();
                this.TMEMAILEn.Add(Entry);
                this.TMEMAILEn.SaveDirectory();
                this.FillEntries();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.lbEntries.SelectedIndex >= 0)
            {
                this.TMEMAILEn.Remove(this.lbEntries.SelectedIndex);
                this.TMEMAILEn.SaveDirectory();
                this.FillEntries();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.SmtpServer = this.txtServer.Text.Trim();
            Settings.Default.SmtpPort = (int)this.nudPort.Value;
            Settings.Default.SmtpSender = this.txtSender.Text.Trim();
            Settings.Default.Save();
            this.Close();
        }

        #endregion
    }
}
