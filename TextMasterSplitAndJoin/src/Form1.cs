namespace TextMasterSplitAndJoin
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Mail;
    using System.Windows.Forms;
    using NorreLix;
    using Properties;

    /// <summary>
    /// The split window: cuts a file into parts file.001, file.002, ... beside it, and can mail the parts.
    /// </summary>
    public partial class Form1 : Form
    {
        #region Fields

        public int ATIndi = 1;

        /// <summary>
        /// The e-mail directory, handed in by MainFrom.
        /// </summary>
        public TMPEntities TMEMAILEn;

        /// <summary>
        /// The address of each entry listed in cbEntries, as it was when listed.
        /// </summary>
        private List<string> lstAddresses = new List<string>();

        #endregion

        #region Constructors

        public Form1()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        private void Form1_Load(object sender, EventArgs e)
        {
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
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                this.txtFile.Text = dlgOpen.FileName;
            }
        }

        /// <summary>
        /// Lists the directory's entries each time mailing is turned on, so entries added in Setup show.
        /// </summary>
        private void chkMail_CheckedChanged(object sender, EventArgs e)
        {
            this.cbEntries.Items.Clear();
            this.lstAddresses.Clear();
            if (this.chkMail.Checked && this.TMEMAILEn != null)
            {
                foreach (TMField Entry in this.TMEMAILEn)
                {
                    this.cbEntries.Items.Add(Entry.Name + " <" + Entry.Text + ">");
                    this.lstAddresses.Add(Entry.Text);
                }
                if (this.cbEntries.Items.Count > 0)
                {
                    this.cbEntries.SelectedIndex = 0;
                }
            }
            this.cbEntries.Enabled = this.chkMail.Checked;
        }

        private void btnSplit_Click(object sender, EventArgs e)
        {
            if (this.txtFile.Text.Trim().Length == 0 || !File.Exists(this.txtFile.Text.Trim()))
            {
                this.lblStatus.Text = "The file " + this.txtFile.Text.Trim() + " is not there.";
                return;
            }
            FileInfo fiInput = new FileInfo(this.txtFile.Text.Trim());
            if (this.chkMail.Checked && this.cbEntries.SelectedIndex < 0)
            {
                this.lblStatus.Text = "Choose whom to mail the parts to.";
                return;
            }

            long lngPartSize = (long)this.nudSize.Value * 1024;
            byte[] Buffer = new byte[65536];
            int intParts = 0;
            using (FileStream fsInput = fiInput.OpenRead())
            {
                // An empty file still gives one (empty) part.
                do
                {
                    intParts++;
                    using (FileStream fsPart = File.Create(PartName(fiInput.FullName, intParts)))
                    {
                        long lngLeft = lngPartSize;
                        int intRead;
                        while (lngLeft > 0 && (intRead = fsInput.Read(Buffer, 0, (int)Math.Min(Buffer.Length, lngLeft))) > 0)
                        {
                            fsPart.Write(Buffer, 0, intRead);
                            lngLeft -= intRead;
                        }
                    }
                }
                while (fsInput.Position < fsInput.Length);
            }
            // Join takes every part that follows, so parts left from an earlier split into more parts go.
            for (int i = intParts + 1; File.Exists(PartName(fiInput.FullName, i)); i++)
            {
                File.Delete(PartName(fiInput.FullName, i));
            }
            this.lblStatus.Text = intParts.ToString() + " parts written.";

            if (this.chkMail.Checked)
            {
                this.MailParts(fiInput.FullName, intParts, this.lstAddresses[this.cbEntries.SelectedIndex]);
            }
        }

        /// <summary>
        /// Sends each part in a message of its own to Address, through the SMTP server set in Setup.
        /// </summary>
        private void MailParts(string FileName, int Parts, string Address)
        {
            try
            {
                SmtpClient objSmtp = new SmtpClient(Settings.Default.SmtpServer, Settings.Default.SmtpPort);
                for (int i = 1; i <= Parts; i++)
                {
                    // Mono's MailMessage leaves its attachments open when disposed, so each is disposed itself.
                    using (Attachment objPart = new Attachment(PartName(FileName, i)))
                    using (MailMessage objMessage = new MailMessage(Settings.Default.SmtpSender, Address))
                    {
                        objMessage.Subject = Path.GetFileName(FileName) + " part " + i.ToString() + " of " + Parts.ToString();
                        objMessage.Body = objMessage.Subject;
                        objMessage.Attachments.Add(objPart);
                        objSmtp.Send(objMessage);
                    }
                }
                this.lblStatus.Text = Parts.ToString() + " parts written and mailed to " + Address + ".";
            }
            catch (Exception X)
            {
                this.lblStatus.Text = Parts.ToString() + " parts written; mailing failed: " + X.Message;
            }
        }

        private static string PartName(string FileName, int Part)
        {
            return FileName + "." + Part.ToString("000");
        }

        #endregion
    }
}
