/*
 * Turns a TMQL statement into its parsed pieces: the command, clause positions, a source
 * connection with its field layout, the outputs and the APPLY maps. ParseQuery resets all state,
 * trims the text and calls Parse. Parse reads the leading command word, picks the clause keywords
 * that command allows, finds them at top level with FindClauses and cuts each clause out with
 * ClauseText. The source is opened, as a profile or from declared fields, before outputs, SET
 * assignments or ORDER BY are resolved, because those look fields up in Connection.FieldArray.
 * Every error is an ApplicationException from Error, which ParseQuery catches into
 * CommandParsed.Errors.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace NorreLix
{
    /// <summary>
    /// Parses a TMQL statement into the command, the connection it reads or writes, the outputs and
    /// the in-memory processing that TMQLExecute runs.
    /// </summary>
    /// <remarks>
    /// SELECT [TOP n] outputs FROM "path" [FROMLINE n] [WHERE condition] [ORDER BY column [ASC|DESC]]
    /// DELETE [TOP n] FROM "path" [FROMLINE n] [WHERE condition]
    /// UPDATE [TOP n] "path" [FROMLINE n] SET field = value {, field = value} [WHERE condition]
    /// INSERT INTO "path" VALUE ("text" {, "text"}) or VALUE (SELECT ...) [APPLY "map.xml{,map.xml}"]
    /// TMJOIN [TOP n] "text" FROM "path" [FROMLINE n]
    /// A path ending in .xml is a profile; any other path is a data file whose fields are declared in the
    /// statement as [start,length,"NAME"] or [start,length], or, with none declared, read a whole line as FIELD0.
    /// ParseQuery never throws: CommandParsed.IsOK and CommandParsed.Errors carry the outcome.
    /// </remarks>
    public class TMQLParser
    {
        #region TMQLParser variables

        /// <summary>
        /// The file or table that the statement reads, or writes for INSERT
        /// </summary>
        public TMConnection Connection = new TMConnection();

        /// <summary>
        /// The clauses, limits and flags of the last parsed statement
        /// </summary>
        public TMCommand CommandParsed = new TMCommand();

        /// <summary>
        /// The outputs of SELECT, the assignments of UPDATE or the values of INSERT
        /// </summary>
        public TMOutputs Output = new TMOutputs();

        /// <summary>
        /// The maps named by APPLY
        /// </summary>
        public TMInMemoryProcessing InMemoryProcess = new TMInMemoryProcessing();

        /// <summary>
        /// The trimmed statement that every parsing method reads; each position stored in
        /// CommandParsed, such as FromInd or WhereInd, is an index into this trimmed text, not into
        /// Query as passed.
        /// </summary>
        private string strQuery = "";

        #endregion

        #region TMQLParser methods

        /// <summary>
        /// Parses the statement afresh; a bad statement gives IsOK false and Errors saying what is wrong.
        /// </summary>
        /// <param name="Query">The TMQL statement</param>
        public void ParseQuery(string Query)
        {
            // Fresh objects on each call, so no fields or outputs of a previous statement carry
            // into this one.
            Connection = new TMConnection();
            CommandParsed = new TMCommand();
            Output = new TMOutputs();
            InMemoryProcess = new TMInMemoryProcessing();
            // -1 marks a clause the statement lacks; Parse replaces it with the keyword's position
            // for each clause it finds.
            CommandParsed.ParametersInd = CommandParsed.FromInd = CommandParsed.IntoInd = CommandParsed.SetInd = -1;
            CommandParsed.ValueInd = CommandParsed.WhereInd = CommandParsed.GroupByInd = CommandParsed.SortByInd = -1;
            CommandParsed.Errors = "";
            try
            {
                // A null Query becomes empty text, which Parse rejects as "Empty statement", so
                // null also ends with IsOK false.
                strQuery = (Query == null) ? "" : Query.Trim();
                Parse();
                CommandParsed.IsOK = true;
            }
            catch (Exception e)
            {
                // Any exception thrown while parsing lands here, whether from Error or from a call
                // such as LoadProfile, and its message becomes Errors.
                CommandParsed.IsOK = false;
                CommandParsed.Errors = e.Message;
            }
        }

        private void Parse()
        {
            if (strQuery.Length == 0)
                throw Error("Empty statement");
            // The command is the run of letters, digits and underscores at the start, upper-cased
            // so "select" and "SELECT" both match; intEnd also marks where clause scanning begins.
            int intEnd = 0;
            while (intEnd < strQuery.Length && IsWordChar(strQuery[intEnd]))
                intEnd++;
            CommandParsed.Command = strQuery.Substring(0, intEnd).ToUpper();
            string[] Keywords;
            switch (CommandParsed.Command)
            {
                // Each command allows only its listed keywords, and FindClauses accepts them only
                // in this order, so for SELECT a WHERE written before FROM leaves FROM unfound and
                // gives "Missing FROM".
                case "SELECT": Keywords = new string[] { "FROM", "FROMLINE", "WHERE", "ORDER" }; break;
                case "DELETE": Keywords = new string[] { "FROM", "FROMLINE", "WHERE" }; break;
                case "UPDATE": Keywords = new string[] { "FROMLINE", "SET", "WHERE" }; break;
                case "INSERT": Keywords = new string[] { "INTO", "VALUE", "APPLY" }; break;
                case "TMJOIN": Keywords = new string[] { "FROM", "FROMLINE" }; break;
                // Math.Max keeps at least one character in the message when the statement opens
                // with a non-word character and intEnd is 0.
                default: throw Error("Unknown command '" + strQuery.Substring(0, Math.Max(intEnd, 1)) + "'");
            }
            // Example: for SELECT * FROM "a.txt" WHERE [1,2] = "x", Clauses holds FROM at 9 and
            // WHERE at 22.
            Dictionary<string, int> Clauses = FindClauses(Keywords, intEnd);
            // The head is the text between the command word and the first clause keyword: the
            // outputs for SELECT, the path for UPDATE, the quoted text for TMJOIN; in the example
            // above it is "*".
            string strHead = ClauseText(Clauses, null, intEnd);
            // A leading TOP n is taken off the head and stored in TotalLines before the head is
            // read for anything else.
            strHead = ParseTop(strHead);

            switch (CommandParsed.Command)
            {
                case "SELECT":
                    // With Alone true the path may be followed by field declarations such as
                    // [1,5,"CODE"], but by nothing else.
                    CommandParsed.From = QuotedText(Required(Clauses, "FROM"), "FROM", true);
                    CommandParsed.FromInd = Clauses["FROM"];
                    // The source is opened before ParseOutputs because outputs name fields that
                    // FieldIndex looks up in Connection.FieldArray; the whole statement is passed
                    // so declarations in any clause, WHERE included, define fields.
                    OpenSource(CommandParsed.From, strQuery);
                    ParseOutputs(strHead);
                    break;
                case "DELETE":
                case "TMJOIN":
                    CommandParsed.From = QuotedText(Required(Clauses, "FROM"), "FROM", true);
                    CommandParsed.FromInd = Clauses["FROM"];
                    OpenSource(CommandParsed.From, strQuery);
                    if (CommandParsed.Command == "TMJOIN")
                    {
                        // TMJOIN's head is one quoted text with nothing after it; since the head
                        // precedes FROM, the first double quote in the statement opens it, which
                        // is what ParametersInd records.
                        CommandParsed.Parameters = QuotedText(strHead, "TMJOIN", false);
                        CommandParsed.ParametersInd = strQuery.IndexOf('"');
                    }
                    else if (strHead.Length > 0)
                        throw Error("Unexpected '" + strHead + "' before FROM");
                    break;
                case "UPDATE":
                    // For UPDATE the path is the head, so the first double quote of the statement
                    // opens it and gives FromInd.
                    CommandParsed.From = QuotedText(strHead, "UPDATE", true);
                    CommandParsed.FromInd = strQuery.IndexOf('"');
                    CommandParsed.Set = Required(Clauses, "SET");
                    CommandParsed.SetInd = Clauses["SET"];
                    // OpenSource comes before ParseSet because each assignment's target and value
                    // are resolved against the declared fields.
                    OpenSource(CommandParsed.From, strQuery);
                    ParseSet(CommandParsed.Set);
                    break;
                case "INSERT":
                    if (strHead.Length > 0)
                        throw Error("Unexpected '" + strHead + "' before INTO");
                    CommandParsed.Into = QuotedText(Required(Clauses, "INTO"), "INTO", true);
                    CommandParsed.IntoInd = Clauses["INTO"];
                    string strValue = Required(Clauses, "VALUE");
                    CommandParsed.ValueInd = Clauses["VALUE"];
                    if (!strValue.StartsWith("(") || !strValue.EndsWith(")"))
                        throw Error("VALUE needs its values in parentheses");
                    // The parentheses are stripped, so Value holds what was written inside them,
                    // for example "abc", "de" or a whole SELECT statement.
                    CommandParsed.Value = strValue.Substring(1, strValue.Length - 2).Trim();
                    // The inner SELECT declares its own fields, so only the rest of the statement declares the output's.
                    int intValueEnd = Clauses.ContainsKey("APPLY") ? Clauses["APPLY"] : strQuery.Length;
                    // Example: for INSERT INTO "o.txt" [1,3] VALUE (SELECT [1,3] FROM "i.txt")
                    // APPLY "m.xml", the span from VALUE up to APPLY is removed and INSERT INTO
                    // "o.txt" [1,3] APPLY "m.xml" is what gets scanned for declarations.
                    OpenSource(CommandParsed.Into, strQuery.Remove(Clauses["VALUE"], intValueEnd - Clauses["VALUE"]));
                    // ParseValue needs Connection.FieldArray already built, because plain values
                    // are counted against the output file's fields.
                    ParseValue(Clauses);
                    break;
            }
            // FROMLINE, WHERE and ORDER are handled after the switch for every command, but each
            // is in Clauses only when the command's keyword list holds it, so INSERT never has
            // them.
            if (Clauses.ContainsKey("FROMLINE"))
                CommandParsed.FromLine = Number(ClauseText(Clauses, "FROMLINE", 0), "FROMLINE");
            if (Clauses.ContainsKey("WHERE"))
            {
                CommandParsed.WhereInd = Clauses["WHERE"];
                // The condition is rewritten with C#-style operators and fields as FIELDn; an
                // empty result, as from WHERE with nothing after it, is rejected.
                CommandParsed.Where = TranslateCode(ClauseText(Clauses, "WHERE", 0), true);
                if (CommandParsed.Where.Length == 0)
                    throw Error("WHERE needs a condition");
                CommandParsed.WhereExists = true;
            }
            // ORDER is read last because ParseOrderBy searches Output, which the command's own
            // parsing has already filled.
            if (Clauses.ContainsKey("ORDER"))
                ParseOrderBy(ClauseText(Clauses, "ORDER", 0), Clauses["ORDER"]);
        }

        /// <summary>
        /// Finds the clause keywords in their order; each counts only outside quotes, brackets, braces and parentheses.
        /// </summary>
        private Dictionary<string, int> FindClauses(string[] Keywords, int Start)
        {
            Dictionary<string, int> Clauses = new Dictionary<string, int>();
            int intNext = 0;
            int intDepth = 0;
            bool boolQuote = false;
            // Scanning starts after the command word; quotes toggle, so keywords inside quoted
            // paths or texts are never matched.
            for (int i = Start; i < strQuery.Length; i++)
            {
                char c = strQuery[i];
                if (c == '"')
                    boolQuote = !boolQuote;
                else if (boolQuote)
                    continue;
                else if ("[{(".IndexOf(c) >= 0)
                    intDepth++;
                else if ("]})".IndexOf(c) >= 0)
                {
                    // A closer with no opener throws at once with its index, e.g. SELECT a) FROM
                    // reports ')' at 8.
                    if (--intDepth < 0)
                        throw Error("Unexpected '" + c + "' at " + i.ToString());
                }
                else if (intDepth == 0 && IsWordChar(c) && !IsWordChar(strQuery[i - 1]))
                {
                    // Start is at least 1 here, after a command word, so strQuery[i - 1] exists;
                    // the whole word is read, so FROMLINE is compared as FROMLINE and never as
                    // FROM.
                    int j = i;
                    while (j < strQuery.Length && IsWordChar(strQuery[j]))
                        j++;
                    string strWord = strQuery.Substring(i, j - i).ToUpper();
                    // Only keywords after the last one found are tried; a repeated or earlier
                    // keyword stays in the clause text, so Clauses.Add never meets a duplicate
                    // key.
                    for (int k = intNext; k < Keywords.Length; k++)
                    {
                        if (Keywords[k] == strWord)
                        {
                            Clauses.Add(strWord, i);
                            intNext = k + 1;
                            break;
                        }
                    }
                    // Skips the rest of the word; the loop's i++ moves to the character after it.
                    i = j - 1;
                }
            }
            if (boolQuote)
                throw Error("Unclosed quote");
            if (intDepth > 0)
                throw Error("Unclosed bracket, brace or parenthesis");
            return Clauses;
        }

        /// <summary>
        /// The text of a clause, from the end of its keyword (or from Start for the head) to the next keyword.
        /// </summary>
        private string ClauseText(Dictionary<string, int> Clauses, string Keyword, int Start)
        {
            // Example: with FROM at 9, the FROM clause starts at 13; with Keyword null the head
            // starts at Start.
            int intFrom = (Keyword == null) ? Start : Clauses[Keyword] + Keyword.Length;
            int intTo = strQuery.Length;
            // The clause ends at the nearest keyword at or after its start, or at the end of the
            // statement; the keyword's own position lies before intFrom, so it is never chosen.
            foreach (int intPosition in Clauses.Values)
            {
                if (intPosition >= intFrom && intPosition < intTo)
                    intTo = intPosition;
            }
            return strQuery.Substring(intFrom, intTo - intFrom).Trim();
        }

        /// <summary>
        /// Throws "Missing" with the keyword when it was not found; otherwise returns its clause
        /// text.
        /// </summary>
        private string Required(Dictionary<string, int> Clauses, string Keyword)
        {
            if (!Clauses.ContainsKey(Keyword))
                throw Error("Missing " + Keyword);
            return ClauseText(Clauses, Keyword, 0);
        }

        /// <summary>
        /// Reads TOP n at the start of the head and returns what follows. The length and non-word
        /// fourth character tests keep a word like TOPS from counting, and a bare TOP is left in
        /// the head. Example: "TOP 10 [1,5]" sets TotalLines to 10 and returns "[1,5]"; "TOP x" has
        /// no digits, so Number throws.
        /// </summary>
        private string ParseTop(string Head)
        {
            if (Head.Length > 3 && Head.Substring(0, 3).ToUpper() == "TOP" && !IsWordChar(Head[3]))
            {
                int i = 3;
                while (i < Head.Length && char.IsWhiteSpace(Head[i]))
                    i++;
                int j = i;
                while (j < Head.Length && char.IsDigit(Head[j]))
                    j++;
                CommandParsed.TotalLines = Number(Head.Substring(i, j - i), "TOP");
                return Head.Substring(j).Trim();
            }
            return Head;
        }

        /// <summary>
        /// Loads the profile, or builds the connection of a data file from the fields that Statement declares.
        /// </summary>
        private void OpenSource(string Path, string Statement)
        {
            // A profile path ends in .xml in any letter case; the profile supplies the fields and
            // bracket declarations are not read.
            if (Path.ToLower().EndsWith(".xml"))
            {
                Connection.LoadProfile(Path);
                return;
            }
            List<TMField> Declared = new List<TMField>();
            bool boolQuote = false;
            // Brackets inside double quotes are skipped, so a path or text containing [ declares
            // no field.
            for (int i = 0; i < Statement.Length; i++)
            {
                if (Statement[i] == '"')
                    boolQuote = !boolQuote;
                else if (!boolQuote && Statement[i] == '[')
                {
                    int intStart, intLength;
                    string strName;
                    int j = Statement.IndexOf(']', i);
                    if (Declaration(Statement.Substring(i + 1, j - i - 1), out intStart, out intLength, out strName))
                    {
                        // Declarations with the same start and length are one field, so
                        // [1,5,"CODE"] in the outputs and [1,5] in WHERE share one entry; a later
                        // name replaces an earlier one.
                        TMField Field = Declared.Find(delegate(TMField f) { return f.Start == intStart && f.Length == intLength; });
                        if (Field == null)
                        {
                            Field = new TMField();
                            Field.Start = intStart;
                            Field.Length = intLength;
                            // End is the last position covered: [5,3] gives End 7.
                            Field.End = intStart + intLength - 1;
                            Declared.Add(Field);
                        }
                        if (strName.Length > 0)
                            Field.Name = strName;
                    }
                    // Jumping to the ] passes over the whole bracket, whether or not it was a
                    // declaration.
                    i = j;
                }
            }
            Connection.ConnectionString = Path;
            if (Declared.Count == 0)
            {
                // No fields declared: the whole line is one field, FIELD0.
                Connection.Type = "DELIMITED";
                // The one field has no name, so FieldName calls it FIELD0.
                Declared.Add(new TMField());
            }
            else
            {
                Connection.Type = "FIX";
                // Sorting by Start makes FIELDn numbering follow position in the line, not order
                // in the statement: with [10,2] and [1,5] declared, FIELD0 is [1,5] and FIELD1 is
                // [10,2].
                Declared.Sort(delegate(TMField a, TMField b) { return a.Start.CompareTo(b.Start); });
            }
            // The same field objects go into both FieldArray and Fields.
            Connection.FieldArray = Declared.ToArray();
            Connection.Count = Declared.Count;
            foreach (TMField Field in Declared)
                Connection.Fields.Add(Field);
        }

        /// <summary>
        /// Reads start,length or start,length,"NAME" from the inside of a bracket.
        /// </summary>
        private bool Declaration(string Text, out int Start, out int Length, out string Name)
        {
            Start = Length = 0;
            Name = "";
            // At most three parts, so commas inside a quoted name stay in the name.
            string[] Parts = Text.Split(new char[] { ',' }, 3);
            // Both numbers must parse as integers; "1,x" or a lone "1" gives false and the caller
            // treats the bracket as no declaration.
            if (Parts.Length < 2 || !int.TryParse(Parts[0].Trim(), out Start) || !int.TryParse(Parts[1].Trim(), out Length))
                return false;
            if (Parts.Length == 3)
            {
                Name = Parts[2].Trim();
                // A third part must be a double-quoted name; its quotes are removed, so
                // [1,5,"CODE"] yields Start 1, Length 5, Name CODE.
                if (Name.Length < 2 || !Name.StartsWith("\"") || !Name.EndsWith("\""))
                    return false;
                Name = Name.Substring(1, Name.Length - 2);
            }
            return true;
        }

        /// <summary>
        /// The index in Connection.FieldArray of a field named as [start,length], by its name or as FIELDn.
        /// </summary>
        private int FieldIndex(string Reference)
        {
            string strReference = Reference.Trim();
            int intStart, intLength, intIndex;
            string strName;
            TMField[] Fields = Connection.FieldArray;
            // A bracket reference matches by start and length only, its name ignored; a bracket
            // that does not parse as a declaration goes to the else branch and is looked up as a
            // name.
            if (strReference.StartsWith("[") && strReference.EndsWith("]")
                && Declaration(strReference.Substring(1, strReference.Length - 2), out intStart, out intLength, out strName))
            {
                for (int i = 0; i < Fields.Length; i++)
                {
                    if (Fields[i].Start == intStart && Fields[i].Length == intLength)
                        return i;
                }
            }
            else
            {
                // Names are compared exactly, letter case included, and before FIELDn, so a field
                // named FIELD1 is found by its name; unnamed fields never match here.
                for (int i = 0; i < Fields.Length; i++)
                {
                    if (Fields[i].Name.Length > 0 && Fields[i].Name == strReference)
                        return i;
                }
                // FIELDn counts from zero in FieldArray order; the prefix is case-insensitive, and
                // an n outside the array falls through to the error.
                if (strReference.ToUpper().StartsWith("FIELD") && int.TryParse(strReference.Substring(5), out intIndex)
                    && intIndex >= 0 && intIndex < Fields.Length)
                    return intIndex;
            }
            throw Error("Unknown field " + strReference);
        }

        /// <summary>
        /// The field's declared or profile name, or FIELDn by its index when it has none; this name
        /// is what outputs carry and what SortBy uses.
        /// </summary>
        private string FieldName(int Index)
        {
            string strName = Connection.FieldArray[Index].Name;
            return (strName.Length > 0) ? strName : "FIELD" + Index.ToString();
        }

        /// <summary>
        /// Outputs of SELECT: *, or fields, "constants" and {functions} side by side or comma-separated.
        /// </summary>
        private void ParseOutputs(string Text)
        {
            // * gives every field in FieldArray order, each output column equal to its field
            // index.
            if (Text == "*")
            {
                for (int i = 0; i < Connection.FieldArray.Length; i++)
                    Output.Add(FieldOutput(i, i));
                return;
            }
            int intPosition = 0;
            string strItem;
            // Each item's output position is the count of outputs before it: [1,5] "-"
            // {FIELD0.Trim()} gives a field at 0, a constant at 1 and a function at 2.
            while ((strItem = NextItem(Text, ref intPosition)) != null)
                Output.Add(ValueOutput(strItem, Output.Count));
            // Reached when nothing is left in the head, as in SELECT FROM "a.txt".
            if (Output.Count == 0)
                throw Error("SELECT needs at least one output");
        }

        /// <summary>
        /// The next output item: a bracket, a quoted text, a braced function or a name; commas and spaces between are passed over.
        /// </summary>
        private string NextItem(string Text, ref int Position)
        {
            // Commas and whitespace both separate items, so "a b" and "a,b" give the same two
            // items.
            while (Position < Text.Length && (Text[Position] == ',' || char.IsWhiteSpace(Text[Position])))
                Position++;
            if (Position >= Text.Length)
                return null;
            int intStart = Position;
            char c = Text[Position];
            // A quoted item runs to its closing quote, included.
            if (c == '"')
                Position = Text.IndexOf('"', Position + 1) + 1;
            else if (c == '[')
                Position = Text.IndexOf(']', Position) + 1;
            else if (c == '{')
            {
                // Braces nest, and braces inside quotes are not counted, so {x == "}" ? "a" : "b"}
                // is one item.
                int intDepth = 0;
                bool boolQuote = false;
                do
                {
                    if (Text[Position] == '"')
                        boolQuote = !boolQuote;
                    else if (!boolQuote && Text[Position] == '{')
                        intDepth++;
                    else if (!boolQuote && Text[Position] == '}')
                        intDepth--;
                    Position++;
                } while (intDepth > 0);
            }
            else if (IsWordChar(c))
            {
                while (Position < Text.Length && IsWordChar(Text[Position]))
                    Position++;
            }
            else
                throw Error("Unexpected '" + c + "' in " + Text);
            // Position is left just past the item for the next call.
            return Text.Substring(intStart, Position - intStart);
        }

        /// <summary>
        /// An output that copies source field FieldIndex, under its FieldName, into output column
        /// OutIndex.
        /// </summary>
        private TMOutput FieldOutput(int FieldIndex, int OutIndex)
        {
            TMOutput Out = new TMOutput();
            Out.INFieldInd = FieldIndex;
            Out.INFieldName = FieldName(FieldIndex);
            Out.OutFieldInd = OutIndex;
            return Out;
        }

        /// <summary>
        /// An output for a "constant", a {function} (its Index is Position, unique among the outputs) or a field.
        /// </summary>
        private TMOutput ValueOutput(string Item, int Position)
        {
            TMOutput Out;
            if (Item.StartsWith("\""))
            {
                Out = new TMOutput();
                Out.Constant = true;
                // Only the surrounding quotes come off; the text between is kept as written.
                Out.Text = Item.Substring(1, Item.Length - 2);
            }
            else if (Item.StartsWith("{"))
            {
                Out = new TMOutput();
                // Functions are translated without condition rewriting, so = and AND stay as
                // written while declared brackets become FIELDn.
                Out.INFieldFunction = TranslateCode(Item.Substring(1, Item.Length - 2), false);
                if (Out.INFieldFunction.Trim().Length == 0)
                    throw Error("Empty function {}");
                Out.Index = Position;
                CommandParsed.FunctionExists = true;
            }
            else
                Out = FieldOutput(FieldIndex(Item), Position);
            // Set for all three kinds; ParseSet overwrites it with the field being set.
            Out.OutFieldInd = Position;
            return Out;
        }

        /// <summary>
        /// SET field = value {, field = value}: each becomes an output whose OutFieldInd is the field set.
        /// </summary>
        private void ParseSet(string Text)
        {
            foreach (string strAssignment in SplitTopLevel(Text))
            {
                // For a bracket target the = is sought from its closing ], so an = inside a quoted
                // name such as [1,5,"A=B"] is passed over; intEquals under 1 means no = or nothing
                // before it.
                int intEquals = strAssignment.IndexOf('=', strAssignment.StartsWith("[") ? strAssignment.IndexOf(']') : 0);
                if (intEquals < 1)
                    throw Error("SET needs field = value, not '" + strAssignment + "'");
                int intTarget = FieldIndex(strAssignment.Substring(0, intEquals));
                // Example: SET [1,5] = "ABCDE", FIELD1 = {FIELD0}, with [1,5] as FIELD0, gives a
                // constant at output 0 written to field 0 and a function with Index 1 written to
                // field 1.
                TMOutput Out = ValueOutput(strAssignment.Substring(intEquals + 1).Trim(), Output.Count);
                Out.OutFieldInd = intTarget;
                Output.Add(Out);
            }
            if (Output.Count == 0)
                throw Error("SET needs field = value");
        }

        /// <summary>
        /// VALUE ("text" {, "text"}) fills the fields in order; VALUE (SELECT ...) [APPLY "maps"] is an extended insert.
        /// </summary>
        private void ParseValue(Dictionary<string, int> Clauses)
        {
            // A Value starting with SELECT in any letter case is an extended insert, and no
            // outputs are built for it here.
            if (CommandParsed.Value.Length >= 6 && CommandParsed.Value.Substring(0, 6).ToUpper() == "SELECT")
            {
                CommandParsed.IsExtended = true;
                // The inner statement gets its own parser only so it can be checked; Inner is
                // dropped afterwards and its errors are relayed with a prefix.
                TMQLParser Inner = new TMQLParser();
                Inner.ParseQuery(CommandParsed.Value);
                if (!Inner.CommandParsed.IsOK)
                    throw Error("VALUE (SELECT ...): " + Inner.CommandParsed.Errors);
                if (Clauses.ContainsKey("APPLY"))
                {
                    CommandParsed.InMemoryExists = true;
                    // APPLY takes one quoted text, the map list, passed whole to Initialize.
                    CommandParsed.InMemoryCommand = QuotedText(ClauseText(Clauses, "APPLY", 0), "APPLY", true);
                    InMemoryProcess.Initialize(CommandParsed.InMemoryCommand);
                }
                return;
            }
            if (Clauses.ContainsKey("APPLY"))
                throw Error("APPLY goes only with VALUE (SELECT ...)");
            foreach (string strValue in SplitTopLevel(CommandParsed.Value))
            {
                if (strValue.Length < 2 || !strValue.StartsWith("\"") || !strValue.EndsWith("\""))
                    throw Error("INSERT value " + strValue + " is not a text in double quotes");
                // Values fill fields from FIELD0 on: with [1,3] and [4,2] declared, ("abc", "de")
                // fits and a third value throws.
                if (Output.Count >= Connection.FieldArray.Length)
                    throw Error("INSERT has more values than " + CommandParsed.Into + " has fields");
                TMOutput Out = new TMOutput();
                Out.Constant = true;
                Out.Index = Output.Count;
                Out.Text = strValue.Substring(1, strValue.Length - 2);
                Output.Add(Out);
            }
        }

        /// <summary>
        /// ORDER BY column [ASC|DESC]: SortBy names the result column of a selected field.
        /// </summary>
        private void ParseOrderBy(string Text, int Position)
        {
            // Text is what follows ORDER, already trimmed; it must begin with BY and a non-word
            // character, and a bare BY of two characters is rejected.
            if (Text.Length < 3 || Text.Substring(0, 2).ToUpper() != "BY" || IsWordChar(Text[2]))
                throw Error("ORDER needs BY");
            string strColumn = Text.Substring(2).Trim();
            string strDirection = "ASC";
            // The direction is the last space-separated word when it is ASC or DESC; otherwise the
            // whole text is the column and ASC holds.
            int intSpace = strColumn.LastIndexOf(' ');
            if (intSpace > 0 && (strColumn.Substring(intSpace + 1).ToUpper() == "ASC" || strColumn.Substring(intSpace + 1).ToUpper() == "DESC"))
            {
                strDirection = strColumn.Substring(intSpace + 1).ToUpper();
                strColumn = strColumn.Substring(0, intSpace).Trim();
            }
            int intField = FieldIndex(strColumn);
            foreach (TMOutput Out in Output)
            {
                // Only a plain field output qualifies, not a constant or function; BY [1,5] DESC
                // with [1,5] named CODE gives SortBy "[CODE] DESC".
                if (!Out.Constant && Out.INFieldFunction.Length == 0 && Out.INFieldInd == intField)
                {
                    CommandParsed.SortBy = "[" + Out.INFieldName + "] " + strDirection;
                    // Position is where the ORDER keyword starts.
                    CommandParsed.SortByInd = Position;
                    return;
                }
            }
            throw Error("ORDER BY " + strColumn + " is not among the outputs");
        }

        /// <summary>
        /// C# code with its field references made names; a condition also gets, outside quoted text,
        /// = as ==, &lt;&gt; as !=, and AND, OR, NOT as &amp;&amp;, ||, !.
        /// </summary>
        private string TranslateCode(string Code, bool Condition)
        {
            StringBuilder sbCode = new StringBuilder();
            for (int i = 0; i < Code.Length; i++)
            {
                char c = Code[i];
                // Quoted text is copied as it stands, so operators, brackets and words inside
                // quotes are not rewritten.
                if (c == '"')
                {
                    int j = Code.IndexOf('"', i + 1);
                    sbCode.Append(Code, i, j - i + 1);
                    i = j;
                }
                else if (c == '[')
                {
                    int j = Code.IndexOf(']', i);
                    int intStart, intLength;
                    string strName;
                    if (Declaration(Code.Substring(i + 1, j - i - 1), out intStart, out intLength, out strName))
                    {
                        // A declaring bracket becomes FIELDn through FieldIndex, so [1,5] = "X"
                        // becomes FIELD0 == "X" when [1,5] is the first field; a bracket that is
                        // no declaration, such as an array index, is copied.
                        sbCode.Append("FIELD" + FieldIndex(Code.Substring(i, j - i + 1)).ToString());
                        i = j;
                    }
                    else
                        sbCode.Append(c);
                }
                else if (IsWordChar(c) && (i == 0 || !IsWordChar(Code[i - 1])))
                {
                    // Words are copied whole, so AND inside a word such as BRAND is untouched;
                    // with Condition false the switch matches nothing and every word stays.
                    int j = i;
                    while (j < Code.Length && IsWordChar(Code[j]))
                        j++;
                    string strWord = Code.Substring(i, j - i);
                    switch (Condition ? strWord.ToUpper() : "")
                    {
                        case "AND": strWord = "&&"; break;
                        case "OR": strWord = "||"; break;
                        case "NOT": strWord = "!"; break;
                    }
                    sbCode.Append(strWord);
                    i = j - 1;
                }
                else if (Condition && c == '<' && i + 1 < Code.Length && Code[i + 1] == '>')
                {
                    // The second character of <> is skipped so it is not read again as >.
                    sbCode.Append("!=");
                    i++;
                }
                else if (Condition && c == '=' && (i + 1 >= Code.Length || "=>".IndexOf(Code[i + 1]) < 0)
                    && (i == 0 || "<>!=".IndexOf(Code[i - 1]) < 0))
                    sbCode.Append("==");
                else if (Condition && c == '=' && i + 1 < Code.Length && Code[i + 1] == '=')
                {
                    // A lone = becomes ==, while = after <, >, ! or = and = before > are left, so
                    // >=, <=, != and => pass unchanged; an existing == is copied once with its
                    // second = skipped here.
                    sbCode.Append("==");
                    i++;
                }
                else
                    sbCode.Append(c);
            }
            return sbCode.ToString().Trim();
        }

        /// <summary>
        /// Splits at the commas that stand outside quotes, brackets, braces and parentheses.
        /// </summary>
        private List<string> SplitTopLevel(string Text)
        {
            List<string> Parts = new List<string>();
            int intDepth = 0;
            int intStart = 0;
            bool boolQuote = false;
            // The loop runs one past the end so the last part is flushed at i == Text.Length.
            for (int i = 0; i <= Text.Length; i++)
            {
                if (i == Text.Length || (Text[i] == ',' && intDepth == 0 && !boolQuote))
                {
                    // Blank parts are dropped, so "a,,b" gives a and b.
                    if (Text.Substring(intStart, i - intStart).Trim().Length > 0)
                        Parts.Add(Text.Substring(intStart, i - intStart).Trim());
                    intStart = i + 1;
                }
                else if (Text[i] == '"')
                    boolQuote = !boolQuote;
                else if (!boolQuote && "[{(".IndexOf(Text[i]) >= 0)
                    intDepth++;
                else if (!boolQuote && "]})".IndexOf(Text[i]) >= 0)
                    intDepth--;
            }
            return Parts;
        }

        /// <summary>
        /// The text inside the double quotes that Text starts with; with Alone, nothing but brackets may follow.
        /// </summary>
        private string QuotedText(string Text, string Clause, bool Alone)
        {
            if (Text.Length < 2 || Text[0] != '"')
                throw Error(Clause + " needs a text in double quotes");
            // The text ends at the next quote; FindClauses has already required quotes in the
            // statement to pair up.
            int intEnd = Text.IndexOf('"', 1);
            string strRest = Text.Substring(intEnd + 1).Trim();
            // With Alone the rest may start with [ for field declarations; without it nothing may
            // follow, so "in.txt" [1,5] passes for FROM while "x" y fails for TMJOIN.
            if ((Alone && strRest.Length > 0 && strRest[0] != '[') || (!Alone && strRest.Length > 0))
                throw Error("Unexpected '" + strRest + "' after " + Clause + " " + Text.Substring(0, intEnd + 1));
            return Text.Substring(1, intEnd - 1);
        }

        /// <summary>
        /// Accepts a whole number of zero or more, with surrounding whitespace; anything else
        /// throws naming the clause.
        /// </summary>
        private int Number(string Text, string Clause)
        {
            int intNumber;
            if (!int.TryParse(Text.Trim(), out intNumber) || intNumber < 0)
                throw Error(Clause + " needs a whole number, not '" + Text + "'");
            return intNumber;
        }

        /// <summary>
        /// Letters, digits and underscore form the words of commands, keywords and names, and the
        /// word boundaries tested around them.
        /// </summary>
        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        /// <summary>
        /// Builds the exception without throwing it, so callers write throw Error(...); ParseQuery
        /// turns its Message into Errors.
        /// </summary>
        private static ApplicationException Error(string Message)
        {
            ApplicationException AppException = new ApplicationException(Message);
            AppException.Source = "TMQLParser";
            return AppException;
        }

        #endregion
    }
}
