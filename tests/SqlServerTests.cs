/*
 * Runs the MSSQL connection type and a TMQL query against a separate server process on a loopback
 * port, which keeps its data in the test's own folder. The constructor starts the process and
 * writes a profile pointing at it; Dispose kills the process before closing forms. Because each
 * test gets a new data folder, every test begins with no People table.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace NorreLix.Tests
{
    /// <summary>
    /// MSSQL connections against the SQL Server stand-in in stubs/SqlServer, started for each test.
    /// </summary>
    public class SqlServerTests : TestFiles
    {
        private readonly Process prcServer;
        private readonly string strProfile;

        public SqlServerTests()
        {
            // Binds port 0 to learn a free port, then releases it for the server process to take.
            TcpListener objFree = new TcpListener(IPAddress.Loopback, 0);
            objFree.Start();
            int intPort = ((IPEndPoint)objFree.LocalEndpoint).Port;
            objFree.Stop();
            // The server runs under mono with the port and data folder as arguments, and its
            // output is redirected so the first line can be read.
            prcServer = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlServer.exe") + "\" "
                + intPort.ToString() + " \"" + Path.Combine(Folder, "data") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Waits for the "listening" line so no connection is attempted before the server
            // accepts.
            Assert.StartsWith("listening", prcServer.StandardOutput.ReadLine());
            // Two 10-character fields, NAME and CITY, on table People; TempPath is the test folder
            // with a trailing slash.
            strProfile = Write("people.xml", "<?xml version=\"1.0\" encoding=\"utf-8\" ?>", "<Source name=\"x\"><Connection>Data Source=127.0.0.1,"
                + intPort.ToString() + ";User ID=tm;Password=tm</Connection><Type>MSSQL</Type><TableName>People</TableName><TempPath>" + Folder
                + "/</TempPath><Fields><Field name=\"NAME\"><Length>10</Length></Field><Field name=\"CITY\"><Length>10</Length></Field></Fields></Source>");
        }

        public override void Dispose()
        {
            // Killed before base.Dispose so the server does not outlive the test.
            prcServer.Kill();
            base.Dispose();
        }

        [Fact]
        public void RecordsWrittenToATableReadBackAndSelect()
        {
            TMConnection objWrite = new TMConnection();
            objWrite.LoadProfile(strProfile);
            // Open(false) opens for writing, and each WriteLineParsed stores the current
            // FieldArray texts as one row.
            objWrite.Open(false);
            foreach (string strLine in new[] { "Ann Lee,Oslo", "Bob Ray,Rome", "Cy Day," })
            {
                // FieldArray is zero-based while Field(n) below is one-based: FieldArray[0] and
                // Field(1) are both NAME.
                objWrite.FieldArray[0].Text = strLine.Split(',')[0];
                objWrite.FieldArray[1].Text = strLine.Split(',')[1];
                objWrite.WriteLineParsed();
            }
            objWrite.Close();

            TMConnection objRead = new TMConnection();
            objRead.LoadProfile(strProfile);
            objRead.Open(true);
            objRead.ReadNextLineParsed();
            Assert.Equal("Ann Lee|Oslo", objRead.Field(1).Text + "|" + objRead.Field(2).Text);
            objRead.ReadNextLineParsed();
            Assert.Equal("Bob Ray|Rome", objRead.Field(1).Text + "|" + objRead.Field(2).Text);
            objRead.ReadNextLineParsed();
            Assert.Equal("Cy Day|", objRead.Field(1).Text + "|" + objRead.Field(2).Text);
            // EOF is expected only after a read past the third row.
            objRead.ReadNextLineParsed();
            Assert.True(objRead.EOF);

            TMQLParser objStatement = new TMQLParser();
            // The profile path names the table. The select list reverses the column order, and the
            // row with an empty CITY passes <> "Oslo".
            objStatement.ParseQuery("SELECT CITY, NAME FROM \"" + strProfile + "\" WHERE CITY <> \"Oslo\"");
            TMQLExecute objExecute = new TMQLExecute();
            objExecute.Execute(objStatement, true, "");
            Assert.Equal(new[] { "Rome|Bob Ray", "|Cy Day" }, objExecute.ResultTable.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        [Fact]
        public void ATableThatIsNotThereGivesTheConnectionsError()
        {
            TMConnection objRead = new TMConnection();
            objRead.LoadProfile(strProfile);
            // No test here has created People in this fresh data folder, so opening it for reading
            // fails with the server's error prefixed by "Open File:".
            ApplicationException X = Assert.Throws<ApplicationException>(() => objRead.Open(true));
            Assert.StartsWith("Open File:Invalid object name 'People'.", X.Message);
        }
    }
}
