namespace TextMasterSplitAndJoin
{
    using System.Windows.Forms;

    /// <summary>
    /// Shows the buy, help and mobile pages in webBrowser1, which MainFrom navigates.
    /// </summary>
    public partial class AFBrowser : Form
    {
        #region Constructors

        public AFBrowser()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
