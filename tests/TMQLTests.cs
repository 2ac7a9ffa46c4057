/*
 * Checks the TMQL parser and executor on small fixed-width and delimited files. It covers SELECT
 * with inline fields, profiles, constants and expressions; the DELETE, UPDATE, INSERT and TMJOIN
 * commands that rewrite the file; parse errors; and INSERT-SELECT through a saved map. Each test
 * parses a query with TMQLParser and passes the statement to a new TMQLExecute, then asserts on
 * its ResultTable, Statistics or the changed file. Run checks that parsing succeeded and executes
 * with code generation on and an empty folder; tests needing other options call Execute
 * themselves.
 */
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace NorreLix.Tests
{
    public class TMQLTests : TestFiles
    {
        private string strData;

        public TMQLTests()
        {
            // Three 9-character lines: columns 1-5 hold a name, 6-8 a number and 9 a one-letter
            // code.
            strData = Write("in.dat", "ABCDE123X", "FGHIJ050Y", "KLMNO200Z");
        }

        private TMQLExecute Run(string Query)
        {
            TMQLParser objStatement = new TMQLParser();
            objStatement.ParseQuery(Query);
            // Errors becomes the assertion message, so a failed parse shows why.
            Assert.True(objStatement.CommandParsed.IsOK, objStatement.CommandParsed.Errors);
            TMQLExecute objExecute = new TMQLExecute();
            objExecute.Execute(objStatement, true, "");
            return objExecute;
        }

        private static string[] Rows(TMQLExecute Execute)
        {
            // Joins each row's values with | to give one comparable string per row.
            return Execute.ResultTable.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        [Fact]
        public void SelectWithInlineFieldsWhereAndOrderBy()
        {
            // Adds a fourth line too short for the fields, which is counted as invalid rather than
            // ending the query.
            File.AppendAllText(strData, "SHORT\n");
            // Inline fields are written [start,length,"name"]. NUM values 123, 050 and 200 give
            // 123 > 60, 50 not, 200 > 60, so two rows result, ordered by NAME descending.
            TMQLExecute objExecute = Run("select [1,5,\"NAME\"][6,3,\"NUM\"] from \"" + strData
                + "\" where int.Parse(NUM) > 60 and [9,1] <> \"Q\" order by NAME desc");
            Assert.Equal(new[] { "KLMNO|200", "ABCDE|123" }, Rows(objExecute));
            Assert.Equal(new[] { "NAME", "NUM" }, objExecute.ResultTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Of the four lines in the file, three are scanned, two matched and one invalid.
            Assert.Equal(3, objExecute.Statistics.LinesScanned);
            Assert.Equal(2, objExecute.Statistics.LinesProcessed);
            Assert.Equal(1, objExecute.Statistics.LinesInvalid);
        }

        [Fact]
        public void SelectFromProfilesWithConstantAndFunction()
        {
            string strFix = Profile("fix.xml", "FIX", strData, "", "NAME,1,5", "NUM,6,3", "CODE,9,1");
            // FIELD2 yields CODE, the third profile field, so FIELDn counts from zero. "K" becomes
            // a constant column, and the braces hold an expression on NAME.
            Assert.Equal(new[] { "ABCDE|K|abcde|X" }, Rows(Run("SELECT NAME \"K\" {NAME.ToLower()}, FIELD2 FROM \"" + strFix + "\" WHERE NUM = \"123\"")));

            string strCsv = Write("in.csv", "a;\"b;c\"", "d;e");
            // Delimited fields take start and length 0; the quoted "b;c" keeps its semicolon and
            // loses its quotes.
            string strDelimited = Profile("d.xml", "DELIMITED", strCsv, "<Delimiter>;</Delimiter>", "F1,0,0", "F2,0,0");
            Assert.Equal(new[] { "a|b;c", "d|e" }, Rows(Run("SELECT * FROM \"" + strDelimited + "\"")));
        }

        [Fact]
        public void TopFromLineAndPartialRead()
        {
            // FROMLINE 2 starts at the second line, and TOP 1 stops after one row.
            Assert.Equal(new[] { "FGHIJ050Y" }, Rows(Run("SELECT TOP 1 * FROM \"" + strData + "\" FROMLINE 2")));

            TMQLParser objStatement = new TMQLParser();
            objStatement.ParseQuery("SELECT * FROM \"" + strData + "\"");
            TMQLExecute objExecute = new TMQLExecute();
            // A count of 1 from offset 2 likewise gives just the second line.
            objExecute.PartialReadCount = 1;
            objExecute.PartialReadOffset = 2;
            objExecute.Execute(objStatement, true, "");
            Assert.Equal(new[] { "FGHIJ050Y" }, Rows(objExecute));
            // a second run on the same instance starts its columns and counts afresh
            objExecute.Execute(objStatement, true, "");
            // Getting the same single row rather than two shows the first run's rows were not
            // carried over.
            Assert.Equal(new[] { "FGHIJ050Y" }, Rows(objExecute));
        }

        [Fact]
        public void WithoutCodeGenerationTheWhereClauseAndFunctionsRunInMemory()
        {
            TMQLParser objStatement = new TMQLParser();
            objStatement.ParseQuery("SELECT [1,5,\"NAME\"][6,4] {NAME.ToLower()} FROM \"" + strData + "\" WHERE NAME <> \"FGHIJ\"");
            TMQLExecute objExecute = new TMQLExecute();
            // With code generation off, the condition and {NAME.ToLower()} are evaluated in
            // memory, and no DLL appears in the given folder.
            objExecute.Execute(objStatement, false, Folder);
            Assert.Equal(new[] { "ABCDE|123X|abcde", "KLMNO|200Z|klmno" }, Rows(objExecute));
            Assert.Empty(Directory.GetFiles(Folder, "*.dll"));
        }

        [Fact]
        public void DeleteRemovesAndCountsTheMatchingLines()
        {
            // TOP 1 deletes only the first match, FGHIJ; KLMNO also matches NAME <> "ABCDE" but
            // stays. LinesProcessed counts the deleted lines.
            Assert.Equal(1, Run("DELETE TOP 1 FROM \"" + strData + "\" [1,5,\"NAME\"][6,4] WHERE NAME <> \"ABCDE\"").Statistics.LinesProcessed);
            Assert.Equal(new[] { "ABCDE123X", "KLMNO200Z" }, File.ReadAllLines(strData));
            Assert.Equal(1, Run("DELETE FROM \"" + strData + "\" [1,5,\"NAME\"][6,4] WHERE NAME = \"KLMNO\"").Statistics.LinesProcessed);
            Assert.Equal(new[] { "ABCDE123X" }, File.ReadAllLines(strData));

            // the temporary file of a name with two dots is not the one of a name cut at its first dot
            string strDotted = Write("in.v1.dat", "A", "B");
            Write("in.bak", "keep");
            // The file has no fields defined, so FIELD0 is the whole line here.
            Run("DELETE FROM \"" + strDotted + "\" WHERE FIELD0 = \"A\"");
            Assert.Equal(new[] { "B" }, File.ReadAllLines(strDotted));
            Assert.Equal(new[] { "keep" }, File.ReadAllLines(Path.Combine(Folder, "in.bak")));
        }

        [Fact]
        public void UpdateSetsFieldsOfTheMatchingLines()
        {
            // NOT (NAME <> "FGHIJ") matches only FGHIJ, whose number becomes 999 and whose code
            // becomes its lowercased first letter, f.
            Run("UPDATE \"" + strData + "\" [1,5,\"NAME\"] SET [6,3] = \"999\", [9,1] = {NAME.Substring(0,1).ToLower()} WHERE NOT (NAME <> \"FGHIJ\")");
            Assert.Equal(new[] { "ABCDE123X", "FGHIJ999f", "KLMNO200Z" }, File.ReadAllLines(strData));
        }

        [Fact]
        public void InsertAppendsALine()
        {
            // Each value is left-aligned and space-padded to its field width: "PQ" to 5, "7" to 3
            // and "W" to 1, giving "PQ   7  W" as the fourth line.
            Run("INSERT INTO \"" + strData + "\" [1,5][6,3][9,1] VALUE (\"PQ\", \"7\", \"W\")");
            Assert.Equal("PQ   7  W", File.ReadAllLines(strData)[3]);
        }

        [Fact]
        public void TMJoinJoinsEveryRecordTheLastOneToo()
        {
            string strFile = Write("join.txt", "H1 a", "b", "H2 c", "d", "e");
            // A line starting with H opens a record, and the lines after it are appended without a
            // separator. The last record, "H2 c" + "d" + "e", is written at end of file as well,
            // and all five lines count as processed.
            TMQLExecute objExecute = Run("TMJOIN \"H\" FROM \"" + strFile + "\"");
            Assert.Equal(new[] { "H1 ab", "H2 cde" }, File.ReadAllLines(strFile));
            Assert.Equal(5, objExecute.Statistics.LinesProcessed);

            File.WriteAllLines(strFile, new[] { "H1", "a", "H2", "b" });
            // TOP 3 joins only within the first three lines: H1 and a become H1a, H2 ends alone,
            // and b is copied unchanged.
            Run("TMJOIN TOP 3 \"H\" FROM \"" + strFile + "\"");
            Assert.Equal(new[] { "H1a", "H2", "b" }, File.ReadAllLines(strFile));
        }

        [Fact]
        public void TwoQueriesInOneProcessEachFilterByTheirOwnCondition()
        {
            foreach (string strName in new[] { "ABCDE", "KLMNO" })
            {
                TMQLParser objStatement = new TMQLParser();
                objStatement.ParseQuery("SELECT [1,5,\"NAME\"][6,4] FROM \"" + strData + "\" WHERE NAME = \"" + strName + "\"");
                TMQLExecute objExecute = new TMQLExecute();
                // Execute must leave DLLFolderPath as given. The second pass returning KLMNO shows
                // that each query filters by its own condition, not the first query's.
                objExecute.DLLFolderPath = "";
                objExecute.Execute(objStatement, true, objExecute.DLLFolderPath);
                Assert.Equal(new[] { strName + (strName == "ABCDE" ? "|123X" : "|200Z") }, Rows(objExecute));
                Assert.Equal("", objExecute.DLLFolderPath);
            }
        }

        [Fact]
        public void TheCodeIsWrittenInTheFolderExecuteIsGiven()
        {
            string strCode = Directory.CreateDirectory(Path.Combine(Folder, "code")).FullName;
            TMQLParser objStatement = new TMQLParser();
            objStatement.ParseQuery("SELECT [1,5,\"NAME\"][6,4] FROM \"" + strData + "\" WHERE NAME = \"ABCDE\"");
            TMQLExecute objExecute = new TMQLExecute();
            objExecute.Execute(objStatement, true, strCode);
            Assert.Equal(new[] { "ABCDE|123X" }, Rows(objExecute));
            // Code generation writes its where*.dll files into the folder passed to Execute.
            Assert.NotEmpty(Directory.GetFiles(strCode, "where*.dll"));
        }

        [Theory]
        [InlineData("SELEC * FROM \"in.dat\"", "Unknown command")]
        [InlineData("SELECT * WHERE 1 = 1", "Missing FROM")]
        [InlineData("UPDATE \"in.dat\" WHERE 1 = 1", "Missing SET")]
        [InlineData("INSERT INTO \"in.dat\"", "Missing VALUE")]
        [InlineData("SELECT * FROM \"in.dat", "Unclosed quote")]
        [InlineData("SELECT [1,5 FROM \"in.dat\"", "Unclosed bracket")]
        [InlineData("SELECT [1,5][6,4] FROM \"in.dat\" ORDER BY NOSUCH", "Unknown field NOSUCH")]
        [InlineData("SELECT * FROM \"missing.xml\"", "Load Profile")]
        [InlineData("INSERT INTO \"in.dat\" VALUE (abc)", "is not a text")]
        public void AMistakeGivesIsOKFalseAndErrors(string Query, string Error)
        {
            TMQLParser objStatement = new TMQLParser();
            // A valid query is parsed first on the same parser, so IsOK false and the errors must
            // come from the second parse.
            objStatement.ParseQuery("SELECT * FROM \"in.dat\"");
            objStatement.ParseQuery(Query);
            Assert.False(objStatement.CommandParsed.IsOK);
            Assert.Contains(Error, objStatement.CommandParsed.Errors);
        }

        [Fact]
        public void InsertSelectWithApplyWritesCleanedAddressesAndCounts()
        {
            // The third input line is 20 blanks, leaving both fields empty.
            string strInput = Write("addr.dat", "main  st  toronto   ", "MAIN ST 12TORONTO ON", new string(' ', 20));
            string strOutput = Path.Combine(Folder, "clean.dat");
            TMap objMap = new TMap();
            objMap.MapName = "SatoriWeb";
            objMap.MapINFields = new[] { MapField("STREET", false, ""), MapField("CITY", false, "UNKNOWN&CO") };
            objMap.MapOUTFields = new[] { MapField("STATUS", true, ""), MapField("OSTREET", true, ""), MapField("OCITY", true, "") };
            // The & and the space in the path, and the & in a default, check that saving and
            // loading keep them intact.
            string strMap = Path.Combine(Folder, "R&D map.xml");
            objMap.SaveMap(strMap);
            // A map saved with no fields loads back with zero input and zero output fields.
            new TMap().SaveMap(Path.Combine(Folder, "empty.xml"));
            TMap objEmpty = new TMap();
            objEmpty.LoadMap(Path.Combine(Folder, "empty.xml"));
            Assert.Equal(0, objEmpty.INCount + objEmpty.OUTCount);

            TMap objLoaded = new TMap();
            objLoaded.LoadMap(strMap);
            Assert.Equal("SatoriWeb", objLoaded.MapName);
            Assert.Equal(new[] { "STREET|False|", "CITY|False|UNKNOWN&CO" }, objLoaded.MapINFields.Select(f => f.LinkField + "|" + f.LinkIsOutField + "|" + f.Default));
            Assert.Equal(new[] { "STATUS|True|", "OSTREET|True|", "OCITY|True|" }, objLoaded.MapOUTFields.Select(f => f.LinkField + "|" + f.LinkIsOutField + "|" + f.Default));

            // Input fields STREET and CITY are 10 wide; output fields are STATUS (1), OSTREET (10)
            // and OCITY (10). Expected output: the first input in upper case with single spaces
            // and status C, the second unchanged with V, and the blank line with only the CITY
            // default and C.
            TMQLExecute objExecute = Run("INSERT INTO \"" + strOutput + "\" [1,1,\"STATUS\"][2,10,\"OSTREET\"][12,10,\"OCITY\"] VALUE (SELECT \"\", STREET, CITY FROM \""
                + strInput + "\" [1,10,\"STREET\"][11,10,\"CITY\"]) APPLY \"" + strMap + "\"");
            Assert.Equal(new[] { "CMAIN ST   TORONTO   ", "VMAIN ST 12TORONTO ON", "C          UNKNOWN&CO" }, File.ReadAllLines(strOutput));
            // The first three counters of the first list are expected to be 1, 2 and 0.
            Assert.Equal(new[] { 1, 2, 0 }, objExecute.Statistics.ListOfCounters[0].Take(3));
        }

        /// <summary>
        /// Sets all three names to Link. Default is set only when non-empty, and an unset one reads
        /// back as an empty string after loading.
        /// </summary>
        private static TMapField MapField(string Link, bool IsOut, string Default)
        {
            TMapField objField = new TMapField();
            objField.Name = Link;
            objField.MapField = Link;
            objField.LinkField = Link;
            objField.LinkIsOutField = IsOut;
            if (Default.Length > 0)
            {
                objField.Default = Default;
            }
            return objField;
        }
    }
}
