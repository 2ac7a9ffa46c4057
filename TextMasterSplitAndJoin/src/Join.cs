namespace TextMasterSplitAndJoin
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// The join window: puts file.001, file.002, ... back together into file.
    /// </summary>
    public partial class Join : Form
    {
        #region Fields

        public int ATIndi = 1;

        #endregion

        #region Constructors

        public Join()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        private void Join_Load(object sender, EventArgs e)
        {
            // ATIndi must be set before the form loads; any value other than 1 gives the "Any"
            // title.
            if (this.ATIndi == 1)
            {
                this.Text = "TextMaster " + this.Text;
            }
            else
            {
                this.Text = "Any " + this.Text;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Filter = "First part (*.001)|*.001";
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                this.txtFile.Text = dlgOpen.FileName;
            }
        }

        /// <summary>
        /// Joins the parts in order for as long as the next one exists.
        /// </summary>
        private void btnJoin_Click(object sender, EventArgs e)
        {
            string strFirst = this.txtFile.Text.Trim();
            if (!strFirst.EndsWith(".001") || !File.Exists(strFirst))
            {
                this.lblStatus.Text = "The first part " + strFirst + " (a file ending in .001) is not there.";
                return;
            }

            // Drops the four-character ".001", so "data.bin.001" becomes the output "data.bin".
            string strOutput = strFirst.Substring(0, strFirst.Length - 4);
            int intParts = 0;
            // File.Create empties any existing file with the output name before the parts are
            // appended.
            using (FileStream fsOutput = File.Create(strOutput))
            {
                // Stops at the first missing number, so parts after a gap are never read. The
                // "000" format pads to three digits; part 1000 would be looked for as ".1000".
                while (File.Exists(strOutput + "." + (intParts + 1).ToString("000")))
                {
                    intParts++;
                    using (FileStream fsPart = File.OpenRead(strOutput + "." + intParts.ToString("000")))
                    {
                        fsPart.CopyTo(fsOutput);
                    }
                }
            }
            this.lblStatus.Text = intParts.ToString() + " parts joined into " + Path.GetFileName(strOutput) + ".";
        }

        #endregion
    }
}
