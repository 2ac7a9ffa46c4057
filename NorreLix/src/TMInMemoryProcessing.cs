/*
 * Runs a list of map-driven processing steps over each record of an extended insert. Initialize
 * takes a comma-separated list of map files and builds one component per file, each with its
 * loaded TMap and ten counters. It must run before ProcessExtended, which walks
 * InMemoryComponents. For each component, ProcessExtended gathers inputs through the map's IN
 * fields. ExecuteExternal then picks an external class by the map's name and tallies its status
 * letter, and the results are written back through the OUT fields.
 */
using System;

namespace NorreLix
{
    public  class TMInMemoryProcessing
    {
        /// <summary>
        /// Map file paths split from the command, one per component.
        /// </summary>
        string[] ProcessesSTR;
        public struct InMemoryComponent
        {
            public string ProcessName;
            public TMap ProcessMap;
            /// <summary>
            /// Tally slots; ExecuteExternal counts the status letters V, C and N in slots 0, 1 and
            /// 2.
            /// </summary>
            public int[] Counters;
        }

        public InMemoryComponent[] InMemoryComponents;

        public void Initialize(string InMemoryCommand)
        {
            int i = 0;
            try
            {
                // Pieces are not trimmed, so "a.xml, b.xml" gives a second path starting with a
                // space. An empty command yields one empty path, and LoadMap fails on it.
                ProcessesSTR = InMemoryCommand.Split(Convert.ToChar(","));
                InMemoryComponents = new InMemoryComponent[ProcessesSTR.Length];
                for (i = 0; i < ProcessesSTR.Length; i++)
                {
                    InMemoryComponents[i] = new InMemoryComponent();
                    InMemoryComponents[i].ProcessMap = new TMap();
                    InMemoryComponents[i].Counters = new int[10];


                    InMemoryComponents[i].ProcessMap.LoadMap(ProcessesSTR[i]);
                    // The component takes its name from the map document's Map element, which is
                    // also the value ExecuteExternal switches on.
                    InMemoryComponents[i].ProcessName = InMemoryComponents[i].ProcessMap.MapName;
                }
            }
            catch (Exception e)
            {
                // Any load failure is rethrown with an "Initialize In Memory Processing:" prefix;
                // the components already built stay in the array.
                ApplicationException underlyingEx = new ApplicationException("Initialize In Memory Processing:" + e.Message);
                underlyingEx.Source = "System";
                throw underlyingEx;
            }
        }

        /// <summary>
        /// Runs each component on the current record of an extended insert: its map's IN fields give the
        /// input (a LinkIsOutField link names a field of the INSERT's output, any other a field of the SELECT's
        /// input; Default stands in for an empty value), and OUT field i takes result i.
        /// </summary>
        /// <param name="Ext">The INSERT statement, whose connection is written</param>
        /// <param name="Stmt">The inner SELECT statement, whose connection is read</param>
        public void ProcessExtended(TMQLParser Ext, TMQLParser Stmt)
        {
            for (int i = 0; i < InMemoryComponents.Length; i++)
            {
                TMap Map = InMemoryComponents[i].ProcessMap;
                string[] INString = new string[Map.INFieldArray.Length];
                for (int j = 0; j < INString.Length; j++)
                {
                    TMapField Field = Map.INFieldArray[j];
                    INString[j] = (Field.LinkIsOutField ? Ext : Stmt).Connection.RetriveFieldValueByName(Field.LinkField);
                    // Whitespace-only values count as empty too; the map's Default replaces them
                    // exactly as stored, without padding.
                    if (INString[j].Trim().Length == 0 && Field.DefaultFlag)
                    {
                        INString[j] = Field.Default;
                    }
                }
                // The component's own counter array is passed, so the tallies build up across
                // records.
                string[] Result = ExecuteExternal(InMemoryComponents[i], INString, ref InMemoryComponents[i].Counters);
                // Stops at the shorter of the two lists: with three OUT fields and six results,
                // only results 0 to 2 are written.
                for (int j = 0; j < Map.OUTFieldArray.Length && j < Result.Length; j++)
                {
                    // A result left null (a map that ExecuteExternal doesn't know) leaves the field as it is.
                    if (Result[j] != null)
                    {
                        TMapField Field = Map.OUTFieldArray[j];
                        (Field.LinkIsOutField ? Ext : Stmt).Connection.SetFieldValueByName(Field.LinkField, Result[j]);
                    }
                }
            }
        }

        public string[] ExecuteExternal(InMemoryComponent IMC, string[] INString, ref int[] Counters)
        {
            // Six null slots; they are returned as they are for an unknown map name, so
            // ProcessExtended writes nothing.
            string[] Result = new string[6];
            // The match is exact and case-sensitive against the loaded Map element text.
            switch (IMC.ProcessMap.MapName)
            {
                case "SatoriWeb":
                    TMAddressCleansing.SatoriWeb clsSatoriWeb = new TMAddressCleansing.SatoriWeb();
                    Result = clsSatoriWeb.Execute(INString);
                    // Counts by the first character of the first result, which must be non-empty.
                    // Letters other than V, C and N are not counted.
                    switch (Result[0].Substring(0, 1))
                    {
                        case "V":
                            Counters[0] = Counters[0] + 1;
                            break;
                        case "C":
                            Counters[1] = Counters[1] + 1;
                            break;
                        case "N":
                            Counters[2] = Counters[2] + 1;
                            break;
                    }
                    break;

                case "StreetPerfect":
                    TMAddressCleansing.AddressCleansing clsAddressCleansing = new TMAddressCleansing.AddressCleansing();
                    Result = clsAddressCleansing.Execute(INString);
                    switch (Result[0].Substring(0, 1))
                    {
                        case "V":
                            Counters[0] = Counters[0] + 1;
                            break;
                        case "C":
                            Counters[1] = Counters[1] + 1;
                            break;
                        case "N":
                            Counters[2] = Counters[2] + 1;
                            break;
                    }
                    break;

                default:
                    Result = new string[6];
                    break;
            }
            return Result;
        }
    }
}
