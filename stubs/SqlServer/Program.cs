// Stand-in for SQL Server: no SQL Server can be had here. A small TDS 7.4 server on 127.0.0.1 that
// answers just what TMConnection's MSSQL type sends through System.Data.SqlClient:
//   select * from [T]
//   if exists (...) drop table [T]CREATE TABLE [T] ([A] [varchar] (n) null, ...)
//   BULK INSERT [db].dbo.[T]FROM 'file'WITH (FIELDTERMINATOR = '\t',ROWTERMINATOR = '\t\n')
// Tables are plain files, T.tbl, in the data folder: a line of column names, then a line a row, tab-separated.
// Any other statement is answered with an error. Start: mono SqlServer.exe <port> <data folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServer
{
    internal static class Program
    {
        private const string Name = @"((?:[^\]]|\]\])+)";
        private static string strDataFolder;
        private static readonly object objTables = new object();

        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono SqlServer.exe <port> <data folder>");
                return 2;
            }
            strDataFolder = args[1];
            Directory.CreateDirectory(strDataFolder);
            TcpListener objListener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            objListener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)objListener.LocalEndpoint).Port.ToString());
            while (true)
            {
                TcpClient objClient = objListener.AcceptTcpClient();
                new Thread(() => Serve(objClient)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Answers each message of one connection: PRELOGIN, LOGIN7, SQL batches and attentions.
        /// </summary>
        private static void Serve(TcpClient Client)
        {
            using (Client)
            using (NetworkStream nsClient = Client.GetStream())
            {
                try
                {
                    byte bytType;
                    byte[] Message;
                    while ((Message = ReadMessage(nsClient, out bytType)) != null)
                    {
                        switch (bytType)
                        {
                            case 0x12: Send(nsClient, PreLogin()); break;
                            // Any LOGIN7 is acknowledged without reading its user name or
                            // password, unlike SQL Server, which checks them.
                            case 0x10: Send(nsClient, LoginAck()); break;
                            case 0x01: Send(nsClient, Batch(Message)); break;
                            case 0x06: Send(nsClient, Done(0x0020, 0, 0)); break;
                            default: Send(nsClient, Error(0, "Requests of type " + bytType.ToString() + " are not served")); break;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        #region Packets

        /// <summary>
        /// Reads the packets of one message up to the one marked last; null when the client has gone.
        /// </summary>
        private static byte[] ReadMessage(Stream Client, out byte Type)
        {
            MemoryStream msMessage = new MemoryStream();
            byte[] Header = new byte[8];
            Type = 0;
            do
            {
                if (!ReadFully(Client, Header, 8))
                {
                    return null;
                }
                Type = Header[0];
                byte[] Payload = new byte[((Header[2] << 8) | Header[3]) - 8];
                if (!ReadFully(Client, Payload, Payload.Length))
                {
                    return null;
                }
                msMessage.Write(Payload, 0, Payload.Length);
            }
            while ((Header[1] & 0x01) == 0);
            return msMessage.ToArray();
        }

        private static bool ReadFully(Stream Client, byte[] Buffer, int Count)
        {
            int intRead = 0;
            while (intRead < Count)
            {
                int intNow = Client.Read(Buffer, intRead, Count - intRead);
                if (intNow <= 0)
                {
                    return false;
                }
                intRead += intNow;
            }
            return true;
        }

        /// <summary>
        /// Sends a reply as tabular-result packets of at most 4096 bytes.
        /// </summary>
        private static void Send(Stream Client, byte[] Reply)
        {
            int intOffset = 0;
            byte bytPacket = 1;
            do
            {
                // The packet size is fixed at 4096 bytes; the size the client asks for in LOGIN7
                // is ignored, where SQL Server uses it.
                int intLength = Math.Min(4088, Reply.Length - intOffset);
                bool boolLast = intOffset + intLength == Reply.Length;
                byte[] Packet = new byte[intLength + 8];
                Packet[0] = 0x04;
                Packet[1] = (byte)(boolLast ? 0x01 : 0x00);
                Packet[2] = (byte)(Packet.Length >> 8);
                Packet[3] = (byte)Packet.Length;
                Packet[6] = bytPacket++;
                Array.Copy(Reply, intOffset, Packet, 8, intLength);
                Client.Write(Packet, 0, Packet.Length);
                intOffset += intLength;
            }
            while (intOffset < Reply.Length);
        }

        #endregion

        #region Tokens

        /// <summary>
        /// PRELOGIN answer: version 15.0, encryption not supported, no instance, no MARS.
        /// </summary>
        private static byte[] PreLogin()
        {
            return new byte[]
            {
                0x00, 0, 21, 0, 6,
                0x01, 0, 27, 0, 1,
                0x02, 0, 28, 0, 1,
                0x04, 0, 29, 0, 1,
                0xFF,
                15, 0, 0x07, 0xD0, 0, 0,
                0x02,
                0x00,
                0x00
            };
        }

        private static byte[] LoginAck()
        {
            Tokens objReply = new Tokens();
            byte[] ProgName = Encoding.Unicode.GetBytes("SqlServer stand-in");
            // Only LOGINACK and DONE are sent; SQL Server also sends ENVCHANGE tokens for the
            // database, language and packet size.
            objReply.Byte(0xAD).UShort(1 + 4 + 1 + ProgName.Length + 4).Byte(1);
            objReply.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }).Byte(ProgName.Length / 2).Bytes(ProgName);
            objReply.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            objReply.Bytes(Done(0, 0, 0));
            return objReply.ToArray();
        }

        private static byte[] Done(int Status, int Command, long Rows)
        {
            return new Tokens().Byte(0xFD).UShort(Status).UShort(Command).Long(Rows).ToArray();
        }

        private static byte[] Error(int Number, string Message)
        {
            Tokens objError = new Tokens();
            byte[] Text = Encoding.Unicode.GetBytes(Message);
            byte[] Server = Encoding.Unicode.GetBytes("127.0.0.1");
            objError.Byte(0xAA).UShort(4 + 1 + 1 + 2 + Text.Length + 1 + Server.Length + 1 + 4);
            objError.Int(Number).Byte(1).Byte(16).UShort(Text.Length / 2).Bytes(Text);
            objError.Byte(Server.Length / 2).Bytes(Server).Byte(0).Int(1);
            return objError.Bytes(Done(0x0002, 0, 0)).ToArray();
        }

        /// <summary>
        /// The rows of a table as nvarchar columns: COLMETADATA, a ROW each, then DONE with the count.
        /// </summary>
        private static byte[] Rows(string[] Columns, List<string[]> Values)
        {
            Tokens objReply = new Tokens();
            objReply.Byte(0x81).UShort(Columns.Length);
            foreach (string strColumn in Columns)
            {
                // Each column is described as nvarchar of 8000 bytes whatever was declared at
                // CREATE TABLE, whereas SQL Server returns the declared varchar type and length.
                objReply.Int(0).UShort(0x0001).Byte(0xE7).UShort(8000).Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                objReply.Byte(strColumn.Length).Bytes(Encoding.Unicode.GetBytes(strColumn));
            }
            foreach (string[] Row in Values)
            {
                objReply.Byte(0xD1);
                foreach (string strValue in Row)
                {
                    // An empty value is NULL, as BULK INSERT loads an empty field.
                    if (strValue.Length == 0)
                    {
                        objReply.UShort(0xFFFF);
                    }
                    else
                    {
                        objReply.UShort(strValue.Length * 2).Bytes(Encoding.Unicode.GetBytes(strValue));
                    }
                }
            }
            return objReply.Bytes(Done(0x0010, 0xC1, Values.Count)).ToArray();
        }

        #endregion

        #region Statements

        /// <summary>
        /// Runs the SQL text of a batch, after its ALL_HEADERS.
        /// </summary>
        private static byte[] Batch(byte[] Message)
        {
            int intHeaders = BitConverter.ToInt32(Message, 0);
            string strSQL = Encoding.Unicode.GetString(Message, intHeaders, Message.Length - intHeaders).Trim();
            Match mtSQL;
            try
            {
                lock (objTables)
                {
                    if ((mtSQL = Regex.Match(strSQL, @"^select \* from \[" + Name + @"\]$", RegexOptions.IgnoreCase)).Success)
                    {
                        return Select(Unquote(mtSQL.Groups[1].Value));
                    }
                    if ((mtSQL = Regex.Match(strSQL, @"^(if exists .* drop table \[" + Name + @"\])?\s*CREATE TABLE \[" + Name + @"\] \((.*)\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)).Success)
                    {
                        return CreateTable(mtSQL.Groups[1].Success, Unquote(mtSQL.Groups[3].Value), mtSQL.Groups[4].Value);
                    }
                    if ((mtSQL = Regex.Match(strSQL, @"^BULK INSERT (\[" + Name + @"\])?\.dbo\.\[" + Name + @"\]\s*FROM '((?:[^']|'')*)'\s*WITH \(FIELDTERMINATOR = '([^']*)',\s*ROWTERMINATOR = '([^']*)'\)$", RegexOptions.IgnoreCase)).Success)
                    {
                        // The database name before .dbo is matched but not used; all tables share
                        // the one data folder.
                        return BulkInsert(Unquote(mtSQL.Groups[3].Value), mtSQL.Groups[4].Value.Replace("''", "'"), Terminator(mtSQL.Groups[5].Value), Terminator(mtSQL.Groups[6].Value));
                    }
                }
            }
            catch (Exception X)
            {
                return Error(50000, X.Message);
            }
            return Error(102, "This stand-in does not serve the statement: " + strSQL);
        }

        private static byte[] Select(string Table)
        {
            if (!File.Exists(TableFile(Table)))
            {
                return Error(208, "Invalid object name '" + Table + "'.");
            }
            string[] Lines = File.ReadAllLines(TableFile(Table));
            return Rows(Lines[0].Split('\t'), Lines.Skip(1).Select(l => l.Split('\t')).ToList());
        }

        private static byte[] CreateTable(bool Drop, string Table, string Columns)
        {
            if (Drop)
            {
                // The IF EXISTS condition is not evaluated: the table's file is deleted whenever
                // that clause is present.
                File.Delete(TableFile(Table));
            }
            else if (File.Exists(TableFile(Table)))
            {
                return Error(2714, "There is already an object named '" + Table + "' in the database.");
            }
            // Only the column names are kept and the varchar length is dropped, so BULK INSERT
            // never checks value lengths, where SQL Server reports a truncation error.
            IEnumerable<string> Names = Regex.Matches(Columns, @"\[" + Name + @"\] \[varchar\] \(\d+\) null").Cast<Match>().Select(m => Unquote(m.Groups[1].Value));
            File.WriteAllText(TableFile(Table), string.Join("\t", Names) + "\n");
            return Done(0, 0, 0);
        }

        /// <summary>
        /// Appends the rows of the staging file, read from the path that the statement names.
        /// </summary>
        private static byte[] BulkInsert(string Table, string Path, string FieldTerminator, string RowTerminator)
        {
            if (!File.Exists(TableFile(Table)))
            {
                return Error(208, "Invalid object name '" + Table + "'.");
            }
            int intColumns = File.ReadLines(TableFile(Table)).First().Split('\t').Length;
            List<string> Rows = new List<string>();
            // A row terminator of \n also ends rows with \r\n, as SQL Server reads it.
            foreach (string strRow in File.ReadAllText(Path).Replace("\r\n", "\n").Split(new string[] { RowTerminator }, StringSplitOptions.None))
            {
                if (strRow.Length == 0)
                {
                    continue;
                }
                string[] Values = strRow.Split(new string[] { FieldTerminator }, StringSplitOptions.None);
                if (Values.Length != intColumns)
                {
                    // The first row with the wrong count of fields ends the load with nothing
                    // appended; SQL Server by default allows up to ten bad rows and loads the
                    // others.
                    return Error(4832, "Bulk load: row " + (Rows.Count + 1).ToString() + " has " + Values.Length.ToString() + " fields, the table " + intColumns.ToString() + " columns.");
                }
                Rows.Add(string.Join("\t", Values));
            }
            File.AppendAllLines(TableFile(Table), Rows);
            return Done(0x0010, 0, Rows.Count);
        }

        private static string TableFile(string Table)
        {
            return Path.Combine(strDataFolder, Table + ".tbl");
        }

        private static string Unquote(string Name)
        {
            return Name.Replace("]]", "]");
        }

        private static string Terminator(string Text)
        {
            return Text.Replace("\\t", "\t").Replace("\\n", "\n");
        }

        #endregion
    }

    /// <summary>
    /// Writes little-endian token data.
    /// </summary>
    internal class Tokens
    {
        private readonly MemoryStream msData = new MemoryStream();

        public Tokens Byte(int Value)
        {
            msData.WriteByte((byte)Value);
            return this;
        }

        public Tokens UShort(int Value)
        {
            return Bytes(BitConverter.GetBytes((ushort)Value));
        }

        public Tokens Int(int Value)
        {
            return Bytes(BitConverter.GetBytes(Value));
        }

        public Tokens Long(long Value)
        {
            return Bytes(BitConverter.GetBytes(Value));
        }

        public Tokens Bytes(byte[] Value)
        {
            msData.Write(Value, 0, Value.Length);
            return this;
        }

        public byte[] ToArray()
        {
            return msData.ToArray();
        }
    }
}
