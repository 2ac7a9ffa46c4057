namespace TextMasterSplitAndJoin
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Import Keys: checks a key file with ProvjeriKljuceve and shows whom it is registered to, or why it is refused.
    /// </summary>
    public partial class Registration : Form
    {
        #region Constructors

        public Registration()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Filter = "Key file (*001*)|*001*";
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                this.txtKey.Text = dlgOpen.FileName;
            }
        }

        /// <summary>
        /// The key file is the "001" file; the check reads its "002" twin beside it.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            ProvjeriKljuceve objCheck = new ProvjeriKljuceve();
            objCheck.ProvjeriKljuc(this.txtKey.Text.Trim());
            if (objCheck.OK)
            {
                this.lblResult.Text = "Registered to " + objCheck.Name + ", " + objCheck.Version + ", " + objCheck.Seats.ToString() + " seats, "
                    + (objCheck.UsingExpireDate ? "expires " + objCheck.Expires.ToShortDateString() : "no expiry") + ".";
            }
            else
            {
                this.lblResult.Text = "Key refused: " + objCheck.Error;
            }
        }

        #endregion
    }
}
