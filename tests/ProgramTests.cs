/*
 * Drives the program's windows through their controls, much as a user would, and checks what they
 * display and the files they write. Start saves the Welcome and Open settings and then shows a new
 * main window. Some dialogs open modally and block the click that opens them, so WhenShown is set
 * up before that click. The mail test runs a small SMTP responder on a background thread,
 * listening on a loopback port, and points the SMTP settings at it. The inherited Dispose closes
 * leftover windows, and the first test also calls it midway to end one session before starting
 * another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using TextMasterSplitAndJoin;
using TextMasterSplitAndJoin.Properties;
using Xunit;

namespace NorreLix.Tests
{
    public class ProgramTests : TestFiles
    {
        /// <summary>
        /// Settings are saved before the window is created. The later Reload in the first test
        /// reads back only what reached the settings file.
        /// </summary>
        private static MainFrom Start(bool Welcome, string Open)
        {
            Settings.Default.Welcome = Welcome;
            Settings.Default.Open = Open;
            Settings.Default.Save();
            MainFrom frmMain = new MainFrom();
            frmMain.Show();
            return frmMain;
        }

        [Fact]
        public void StartShowsWelcomeThenReopensTheWindowUsedLast()
        {
            // With Welcome on and no remembered window, all eight main buttons must be visible and
            // the welcome window must open.
            MainFrom frmMain = Start(true, "");
            foreach (string strButton in new[] { "btnSplit", "btnJoin", "btnSetup", "btnHelp", "btnKeys", "btnBuy", "btnMobile", "btnExit" })
            {
                Assert.True(Control<Button>(frmMain, strButton).Visible, strButton);
            }
            Welcome frmWelcome = OpenForm<Welcome>();
            Assert.True(frmWelcome.Visible);
            // The welcome window sits two pixels right of the main window's right edge, so for a
            // main window ending at x = 600 it starts at x = 602.
            Assert.Equal(frmMain.Right + 2, frmWelcome.Left);
            // Clearing this box turns Welcome off for the next start, as the null check after
            // Reload expects.
            Control<CheckBox>(frmWelcome, "chkShowAtStart").Checked = false;
            // Join is opened before Help, yet the next start reopens Join, so opening the help
            // browser does not count as the window used last.
            Click(frmMain, "btnJoin");
            Click(frmMain, "btnHelp");
            Assert.NotNull(OpenForm<AFBrowser>());
            Click(frmMain, "btnExit");
            Assert.False(frmMain.Visible);
            // Closes every open form through the inherited Dispose, ending the first session.
            Dispose();

            // Discards the in-memory settings and reads what the first session saved.
            Settings.Default.Reload();
            new MainFrom().Show();
            Assert.Null(OpenForm<Welcome>());
            Assert.NotNull(OpenForm<Join>());
            Assert.Null(OpenForm<Form1>());
        }

        [Fact]
        public void SplitAtTwoSizesThenJoinGivesTheFileBack()
        {
            // A fixed seed makes the 5000 bytes identical on every run.
            byte[] Content = new byte[5000];
            new Random(7).NextBytes(Content);
            string strFile = Path.Combine(Folder, "data.bin");
            File.WriteAllBytes(strFile, Content);
            MainFrom frmMain = Start(false, "");

            Click(frmMain, "btnSplit");
            Form1 frmSplit = OpenForm<Form1>();
            Assert.Equal("TextMaster File Split", frmSplit.Text);
            Control<TextBox>(frmSplit, "txtFile").Text = strFile;
            // Size is counted in units of 1024 bytes. At 1, 5000 / 1024 is about 4.9, giving five
            // parts; at 2, the parts are 2048 + 2048 + 904 = 5000, named .001 to .003.
            Control<NumericUpDown>(frmSplit, "nudSize").Value = 1;
            Click(frmSplit, "btnSplit");
            Assert.Equal("5 parts written.", Control<Label>(frmSplit, "lblStatus").Text);
            Control<NumericUpDown>(frmSplit, "nudSize").Value = 2;
            Click(frmSplit, "btnSplit");
            Assert.Equal("3 parts written.", Control<Label>(frmSplit, "lblStatus").Text);
            Assert.Equal(new long[] { 2048, 2048, 904 }, Enumerable.Range(1, 3).Select(i => new FileInfo(strFile + "." + i.ToString("000")).Length));
            // The original is deleted so the join must rebuild it from the parts alone.
            File.Delete(strFile);

            Click(frmMain, "btnJoin");
            Join frmJoin = OpenForm<Join>();
            // Join is given only the first part, and its status names the rebuilt file without the
            // part number.
            Control<TextBox>(frmJoin, "txtFile").Text = strFile + ".001";
            Click(frmJoin, "btnJoin");
            Assert.Equal("3 parts joined into data.bin.", Control<Label>(frmJoin, "lblStatus").Text);
            Assert.Equal(Content, File.ReadAllBytes(strFile));

            string strMissing = Path.Combine(Folder, "missing.bin");
            // A path with no file and a blank name must both be reported in the status.
            foreach (string strName in new[] { strMissing, " " })
            {
                Control<TextBox>(frmSplit, "txtFile").Text = strName;
                Click(frmSplit, "btnSplit");
                Assert.Contains("is not there", Control<Label>(frmSplit, "lblStatus").Text);
            }
            Control<TextBox>(frmJoin, "txtFile").Text = strMissing + ".001";
            Click(frmJoin, "btnJoin");
            Assert.Contains("is not there", Control<Label>(frmJoin, "lblStatus").Text);
            // The four files are data.bin and the three parts of the second split. So the .004 and
            // .005 left by the first split must be gone, and the failed attempts must have written
            // nothing.
            Assert.Equal(4, Directory.GetFiles(Folder).Length);
        }

        [Fact]
        public void EntriesAddedInSetupAreKeptAndAnEmptyNameAddsNothing()
        {
            string strDirectory = Path.Combine(Folder, "EMAILEntries.txt");
            TMPEntities objEntries = new TMPEntities();
            objEntries.CreateDirectory(strDirectory, false);
            objEntries.LoadDirectory();
            Setup frmSetup = new Setup();
            frmSetup.TMEMAILEn = objEntries;
            frmSetup.Show();
            // The blank name on the second pass must be rejected, so both the file and the list
            // end with one entry.
            foreach (string strName in new[] { "Ann Lee", " " })
            {
                // Set up before the click, because btnAdd opens this dialog modally and Click does
                // not return until it closes.
                WhenShown<InputDoubleValue>(dlg =>
                {
                    dlg.txtValue.Text = strName;
                    dlg.txtValue2.Text = "ann@example.test";
                    dlg.toolStripButtonOK.PerformClick();
                });
                Click(frmSetup, "btnAdd");
            }

            // A fresh object reading the same file shows the entry was saved, not just held in
            // memory.
            TMPEntities objReloaded = new TMPEntities();
            objReloaded.CreateDirectory(strDirectory, false);
            objReloaded.LoadDirectory();
            Assert.Equal(new[] { "Ann Lee <ann@example.test>" }, objReloaded.Cast<TMField>().Select(f => f.Name + " <" + f.Text + ">"));
            Assert.Equal(new[] { "Ann Lee <ann@example.test>" }, Control<ListBox>(frmSetup, "lbEntries").Items.Cast<string>());
        }

        [Fact]
        public void SplitMailsEachPartWithItsAttachment()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the SMTP settings.
            TcpListener objListener = new TcpListener(IPAddress.Loopback, 0);
            objListener.Start();
            List<string> Messages = new List<string>();
            // The server thread collects two messages, one per part, into the list the test reads
            // after joining the thread.
            Thread thrServer = new Thread(() => ReceiveMail(objListener, Messages, 2));
            thrServer.Start();
            Settings.Default.SmtpServer = "127.0.0.1";
            Settings.Default.SmtpPort = ((IPEndPoint)objListener.LocalEndpoint).Port;
            Settings.Default.SmtpSender = "split@example.test";
            // 1500 characters plus the line end from WriteAllLines exceed 1024 bytes, so at size 1
            // the file splits into two parts.
            string strFile = Write("mail.txt", new string('x', 1500));

            Form1 frmSplit = new Form1();
            frmSplit.TMEMAILEn = new TMPEntities();
            frmSplit.TMEMAILEn.Add(new TMField { Name = "Ann", Text = "ann@example.test" });
            frmSplit.TMEMAILEn.Add(new TMField { Name = "Bob", Text = "bob@example.test" });
            frmSplit.Show();
            Control<TextBox>(frmSplit, "txtFile").Text = strFile;
            Control<NumericUpDown>(frmSplit, "nudSize").Value = 1;
            Control<CheckBox>(frmSplit, "chkMail").Checked = true;
            Control<ComboBox>(frmSplit, "cbEntries").SelectedIndex = 1;
            // E-Mail Settings removes Bob while the split window still shows him.
            frmSplit.TMEMAILEn.Remove(1);
            // The expected status names the address still selected in the combo box, even though
            // the entry list no longer holds it.
            Click(frmSplit, "btnSplit");
            // The ten-second limit keeps a failed send from hanging the test; stopping the
            // listener then frees the port.
            thrServer.Join(10000);
            objListener.Stop();

            Assert.Equal("2 parts written and mailed to bob@example.test.", Control<Label>(frmSplit, "lblStatus").Text);
            Assert.Equal(2, Messages.Count);
            // Each part goes as its own message, in part order, to the selected recipient.
            Assert.Contains("RCPT TO:<bob@example.test>", Messages[0]);
            Assert.Contains("mail.txt.001", Messages[0]);
            Assert.Contains("mail.txt.002", Messages[1]);
            // With mailing off, the split still writes both parts and the status drops the mail
            // clause.
            Control<CheckBox>(frmSplit, "chkMail").Checked = false;
            Click(frmSplit, "btnSplit");
            Assert.Equal("2 parts written.", Control<Label>(frmSplit, "lblStatus").Text);
        }

        /// <summary>
        /// Takes Count messages as a plain SMTP server would, each with its envelope and data.
        /// </summary>
        private static void ReceiveMail(TcpListener Listener, List<string> Messages, int Count)
        {
            // Each accepted connection yields one message. Its text is every command line plus the
            // data lines, one per line, and the loop ends once Count messages are collected.
            while (Messages.Count < Count)
            {
                using (TcpClient objClient = Listener.AcceptTcpClient())
                using (StreamReader srIn = new StreamReader(objClient.GetStream()))
                using (StreamWriter swOut = new StreamWriter(objClient.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    string strMessage = "";
                    // Greets with 220 and answers each command with 250, except DATA, which gets
                    // 354. The body is then read up to a line holding only a dot and answered with
                    // 250.
                    swOut.WriteLine("220 test");
                    for (string strLine = srIn.ReadLine(); strLine != null && !strLine.StartsWith("QUIT"); strLine = srIn.ReadLine())
                    {
                        strMessage += strLine + "\n";
                        swOut.WriteLine(strLine.StartsWith("DATA") ? "354 go on" : "250 ok");
                        if (strLine.StartsWith("DATA"))
                        {
                            while ((strLine = srIn.ReadLine()) != ".")
                            {
                                strMessage += strLine + "\n";
                            }
                            swOut.WriteLine("250 ok");
                        }
                    }
                    // QUIT or a closed stream ends the session, and only then is the message
                    // added.
                    swOut.WriteLine("221 bye");
                    Messages.Add(strMessage);
                }
            }
        }

        [Fact]
        public void ImportKeysRefusesMissingAndEmptyKeysWithTheReason()
        {
            // The folder path is fixed and reused across runs, so key002.txt is deleted first to
            // make the "no twin" case start without it.
            string strKeys = Path.Combine(Path.GetTempPath(), "nlkeys");
            Directory.CreateDirectory(strKeys);
            string strKey = Path.Combine(strKeys, "key001.txt");
            File.WriteAllText(strKey, "ABCD-EFGH-IJKL-MNOP");
            File.Delete(Path.Combine(strKeys, "key002.txt"));
            List<string> Results = new List<string>();
            MainFrom frmMain = Start(false, "");
            // Registration is modal, so all three checks run inside this handler, and closing the
            // window lets the btnKeys click return.
            WhenShown<Registration>(frmRegistration =>
            {
                foreach (string strCase in new[] { "missing", "no twin", "empty twin" })
                {
                    if (strCase == "empty twin")
                    {
                        File.WriteAllText(Path.Combine(strKeys, "key002.txt"), "");
                    }
                    // Only the first case uses a name with no file. The other two use key001.txt,
                    // whose twin key002.txt is first absent, then present but empty.
                    Control<TextBox>(frmRegistration, "txtKey").Text = strCase == "missing" ? Path.Combine(strKeys, "none001.txt") : strKey;
                    Click(frmRegistration, "btnCheck");
                    Results.Add(Control<Label>(frmRegistration, "lblResult").Text);
                }
                frmRegistration.Close();
            });
            Click(frmMain, "btnKeys");

            // Every refusal shares this prefix and names its cause: the missing file, the missing
            // twin, or a format problem with the empty twin.
            Assert.All(Results, r => Assert.StartsWith("Key refused: ", r));
            Assert.Contains("none001.txt", Results[0]);
            Assert.Contains("key002.txt", Results[1]);
            Assert.Contains("format", Results[2]);
        }
    }
}
