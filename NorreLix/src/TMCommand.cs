/*
 * Plain value struct of command text parts, most strings paired with an int field, plus status
 * flags, error text and line counters. As a struct it is copied on assignment, so changes made to
 * a copy are not seen in the original.
 */
namespace NorreLix
{
    public struct TMCommand
    {
        public string Command;
        public string Parameters;
        public int ParametersInd;
        public string From;
        public int FromInd;
        public string Into;
        public int IntoInd;
        public string Set;
        public int SetInd;
        public string Value;
        public int ValueInd;
        public string Where;
        public int WhereInd;
        public string GroupBy;
        public int GroupByInd;
        public string SortBy;
        public int SortByInd;
        public bool IsOK;
        public string Errors;
        public bool IsExtended;
        public int TotalLines;
        public int FromLine;
        public bool FunctionExists;
        public bool WhereExists;
        public bool InMemoryExists;
        public string InMemoryCommand;
    }
}
