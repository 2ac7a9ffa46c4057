// Stand-in for the outside address-cleansing services (SatoriWeb, StreetPerfect) that
// TMInMemoryProcessing.ExecuteExternal calls; they can't be had here. It does plain cleaning
// only; see README.md.
namespace TMAddressCleansing
{
    /// <summary>
    /// Cleans each input (trimmed, single spaces, upper case) into results 1 to 5; result 0 is "N" when
    /// every input is empty, "C" when cleaning changed something, else "V".
    /// </summary>
    public class SatoriWeb
    {
        public string[] Execute(string[] INString)
        {
            string[] Result = new string[6];
            bool boolEmpty = true;
            bool boolChanged = false;
            for (int i = 1; i < Result.Length; i++)
            {
                string strIn = (i <= INString.Length && INString[i - 1] != null) ? INString[i - 1] : "";
                Result[i] = string.Join(" ", strIn.Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries)).ToUpper();
                boolEmpty = boolEmpty && Result[i].Length == 0;
                boolChanged = boolChanged || Result[i] != strIn;
            }
            Result[0] = boolEmpty ? "N" : (boolChanged ? "C" : "V");
            return Result;
        }
    }

    /// <summary>
    /// The second service: the same plain cleaning.
    /// </summary>
    public class AddressCleansing : SatoriWeb
    {
    }
}
