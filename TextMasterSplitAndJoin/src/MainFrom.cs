/*
 * Main launcher window whose buttons open the split, join, setup, registration and browser
 * windows, most placed just to the right of this form at Location.X + Width + 2. Split and join
 * windows are modeless and limited to one each: the button is disabled when the window opens and
 * re-enabled from that window's Disposed event. The same TMEMAILEn value is handed to each split
 * window and Setup dialog, and Load fills it from a file in the user's application data folder.
 * The tool opened last is saved in Settings.Default.Open and reopened on the next Load when the
 * Welcome setting is false.
 */
namespace TextMasterSplitAndJoin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using NorreLix;
    using Properties;

    /// <summary>
    /// Summary description for MainFrom.
    /// </summary>
    public partial class MainFrom : Form
    {
        #region Fields

        /// <summary>
        /// Full path of a text file in the per-user application data folder; Load passes it to
        /// TMEMAILEn.CreateDirectory before calling LoadDirectory.
        /// </summary>
        private readonly string EMAILEntriesDirectory = Application.UserAppDataPath + "\\EMAILEntries.txt";
        /// <summary>
        /// The same value is passed to every Form1 opened by btnSplit_Click and every Setup dialog
        /// opened by btnSetup_Click.
        /// </summary>
        private TMPEntities TMEMAILEn = new TMPEntities();
        /// <summary>
        /// Copied into each Form1 and Join window; a value of 1 picks the first set of titles and
        /// addresses, and any other value picks the "Any" ones.
        /// </summary>
        public int ATIndi = 1;

        #endregion

        #region Constructors

        public MainFrom()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Runs after InitializeComponent, so it replaces the title set in the designer.
            if (ATIndi == 1)
            {
                this.Text = "TextMaster Split & Join";
            }
            else
            {
                this.Text = "Any " + this.Text;
            }
        }

        #endregion

        #region Methods

        private void btnSplit_Click(object sender, EventArgs e)
        {
            // A new window is built on every click; Disposed is hooked before Show so the button
            // is re-enabled however the window ends.
            this.frmSplit = new Form1();
            this.frmSplit.Disposed += new EventHandler(this.frmSplit_Disposed);
            this.frmSplit.ATIndi = this.ATIndi;
            // The button stays disabled while the split window exists, so only one can be open;
            // frmSplit_Disposed re-enables it.
            this.btnSplit.Enabled = false;
            this.frmSplit.TMEMAILEn = this.TMEMAILEn;
            this.frmSplit.Show();
            // Places the window 2 pixels to the right of this form's right edge; for example, X =
            // 100 and Width = 214 gives X = 316.
            Point location = this.Location;
            location.X += this.Width + 2;
            this.frmSplit.Location = location;
            // Saved at once so that MainFrom_Load can reopen the split window on the next start.
            Settings.Default.Open = "SPLIT";
            Settings.Default.Save();
        }

        private void btnJoin_Click(object sender, EventArgs e)
        {
            this.frmJoin = new Join();
            this.frmJoin.Disposed += new EventHandler(this.frmJoin_Disposed);
            this.frmJoin.ATIndi = this.ATIndi;
            this.btnJoin.Enabled = false;

            this.frmJoin.Show();
            Point location = this.Location;
            location.X += this.Width + 2;
            this.frmJoin.Location = location;
            Settings.Default.Open = "JOIN";
            Settings.Default.Save();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Raised when the split window is disposed, for example after it is closed; this ends the
        /// one-window lock.
        /// </summary>
        private void frmSplit_Disposed(object sender, EventArgs e)
        {
            this.btnSplit.Enabled = true;
        }

        private void frmJoin_Disposed(object sender, EventArgs e)
        {
            this.btnJoin.Enabled = true;
        }

        /// <summary>
        /// Enabling the group box beside a button shows its caption in normal colour instead of
        /// greyed, which works as a hover highlight.
        /// </summary>
        private void btnSplit_MouseLeave(object sender, EventArgs e)
        {
            this.gbSplit.Enabled = false;
        }

        private void btnSplit_MouseEnter(object sender, EventArgs e)
        {
            this.gbSplit.Enabled = true;
        }

        private void btnJoin_MouseEnter(object sender, EventArgs e)
        {
            this.gbJoin.Enabled = true;
        }

        private void btnJoin_MouseLeave(object sender, EventArgs e)
        {
            this.gbJoin.Enabled = false;
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The designer wires this handler to both keyboard focus Enter and MouseEnter, and the
        /// Leave handler to both Leave and MouseLeave.
        /// </summary>
        private void btnHelp_Enter(object sender, EventArgs e)
        {
            this.gbHelp.Enabled = true;
        }

        private void btnHelp_Leave(object sender, EventArgs e)
        {
            this.gbHelp.Enabled = false;
        }

        private void btnKeys_Enter(object sender, EventArgs e)
        {
            this.gbKeys.Enabled = true;
        }

        private void btnKeys_Leave(object sender, EventArgs e)
        {
            this.gbKeys.Enabled = false;
        }

        private void btnBuy_Enter(object sender, EventArgs e)
        {
            this.gbBuyNow.Enabled = true;
        }

        private void btnBuy_Leave(object sender, EventArgs e)
        {
            this.gbBuyNow.Enabled = false;
        }

        private void btnMobile_Enter(object sender, EventArgs e)
        {
            this.gbMobile.Enabled = true;
        }

        private void btnMobile_Leave(object sender, EventArgs e)
        {
            this.gbMobile.Enabled = false;
        }

        private void MainFrom_Load(object sender, EventArgs e)
        {
            // When Welcome is false, the saved tool is reopened; an Open value other than "SPLIT"
            // or "JOIN" opens nothing.
            if (Settings.Default.Welcome == false)
            {
                switch (Settings.Default.Open)
                {
                    case "SPLIT":
                        this.btnSplit_Click(sender, e);
                        break;

                    case "JOIN":
                        this.btnJoin_Click(sender, e);
                        break;
                }
            }
            else
            {
                // The welcome window is modeless, so Load continues and the entries are still
                // loaded.
                Welcome dlgwelcome = new Welcome();
                Point aloc = this.Location;
                aloc.X += this.Width + 2;
                dlgwelcome.Location = aloc;
                if (this.ATIndi != 1)
                {
                    dlgwelcome.Text = "Welcome to Any File Split & Join (AFSJ)";
                    // Adds the "Any " prefix to the current title when ATIndi is not 1.
                    this.Text = "Any " + this.Text;
                }
                else
                {
                    dlgwelcome.Text = "Welcome to TextMaster File Split & Join (TMFSJ)";
                }

                dlgwelcome.Show();
            }

            // Runs after any split window has been opened in this handler, so that window already
            // holds the instance being loaded here.
            this.TMEMAILEn.CreateDirectory(this.EMAILEntriesDirectory, false);
            this.TMEMAILEn.LoadDirectory();
        }

        private void btnKeys_Click(object sender, EventArgs e)
        {
            Registration dlgreg = new Registration();
            Point aloc = this.Location;
            aloc.X += this.Width + 2;
            dlgreg.Location = aloc;
            // Modal: this handler does not return until the registration dialog closes, unlike the
            // help and mobile windows, which use Show.
            dlgreg.ShowDialog();
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            AFBrowser dlgBrowser = new AFBrowser();
            // Navigation happens only when ATIndi is 1; otherwise the browser dialog opens without
            // a call to Navigate here.
            if (this.ATIndi == 1) { dlgBrowser.webBrowser1.Navigate("http://www.product-site.example/filesplit/buy.html"); }

            dlgBrowser.ShowDialog();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            AFBrowser dlgBrowser = new AFBrowser();
            if (this.ATIndi == 1)
            {
                dlgBrowser.Text = "TextMaster File Split & Join Online Help";
                dlgBrowser.webBrowser1.Navigate("http://www.product-site.example/filesplit/help.html");
            }
            else
            {
                dlgBrowser.Text = "Any File Split & Join Online Help";
                dlgBrowser.webBrowser1.Navigate("http://www.vendor-site.example/filesplit/help.html");
            }

            dlgBrowser.Show();
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            Setup dlgSetup = new Setup();
            Point aloc = this.Location;
            aloc.X += this.Width + 2;
            dlgSetup.Location = aloc;
            // Setup receives the same entries object, so what it changes is what later split
            // windows receive.
            dlgSetup.TMEMAILEn = this.TMEMAILEn;
            dlgSetup.ShowDialog();
        }

        private void btnSetup_Enter(object sender, EventArgs e)
        {
            this.gbSetup.Enabled = true;
        }

        private void btnSetup_Leave(object sender, EventArgs e)
        {
            this.gbSetup.Enabled = false;
        }

        private void btnSetup_MouseEnter(object sender, EventArgs e)
        {
            this.gbSetup.Enabled = true;
        }

        private void btnSetup_MouseLeave(object sender, EventArgs e)
        {
            this.gbSetup.Enabled = false;
        }

        private void btnExit_MouseEnter(object sender, EventArgs e)
        {
            this.gbExit.Enabled = true;
        }

        private void btnExit_MouseLeave(object sender, EventArgs e)
        {
            this.gbExit.Enabled = false;
        }

        private void gbExit_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the same address whatever the value of ATIndi.
        /// </summary>
        private void btnMobile_Click(object sender, EventArgs e)
        {
            AFBrowser dlgBrowser = new AFBrowser();
            dlgBrowser.Text = "Download Mobile Version";
            dlgBrowser.webBrowser1.Navigate("http://www.vendor-site.example/fsm/");
            dlgBrowser.Show();
        }

        #endregion
    }
}
