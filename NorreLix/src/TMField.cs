/*
 * Describes one field of a fixed-width text record and cuts its value out of a record line. Start
 * is a 1-based column and Length a width. RetriveFixText takes that slice into Text, or uses the
 * space-padded Default when DefaultFlag is set. If KeepIndex is not -1, it then drops every
 * character not listed in chrKeepBaseType. DefaultFlag and Default keep each other in step:
 * setting Default turns the flag on, and clearing the flag empties the default. The attributes on
 * each property group and describe it for a property grid.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace NorreLix
{
    /// <summary>
    /// Name is marked as the default property, the one a property grid selects first.
    /// </summary>
    [DefaultProperty("Name")]
    public class TMField
    {
       private string strName = "";
       /// <summary>
       /// 1-based column of the first character. RetriveFixText reads from index intStart - 1, so a
       /// value of 0 makes extraction fail with the parameter error.
       /// </summary>
       private int intStart = 0;
       private int intEnd = 0;
       /// <summary>
       /// Width in characters. It is also the target width that Default and DefaultFlag pad to with
       /// trailing spaces, using whatever value it holds at the moment they run.
       /// </summary>
       private int intLength = 0;
       private string strKeep = "";
       /// <summary>
       /// Set of characters ProcessKeep lets through. The whole 255-slot array is scanned for each
       /// input character, so the order and duplicates of its entries make no difference.
       /// </summary>
       public char[] chrKeepBaseType = new char[255];
       /// <summary>
       /// -1 turns keep filtering off; any other value makes RetriveFixText pass Text through
       /// ProcessKeep.
       /// </summary>
       private int intKeep = -1;
       private string strReport = "";
       private int intReport = -1;
       private string strText = "";
       private bool boolNull = true;
       private bool boolDefaultFlag = false;
       /// <summary>
       /// Holds the default text as a StringBuilder so padding can be appended in place; setting
       /// DefaultFlag to false empties it.
       /// </summary>
       private StringBuilder strDefault = new StringBuilder();
  
        /// <summary>
        /// Field name
        /// </summary>
        [Description("Field Name"), 
        ReadOnly(false),
        Category("Global Settings"),
        DefaultValue(""),
        Browsable(true)]
        public string Name
        {
            get
            {
                return strName;
            }
            set
            {
                strName = value;
            }
        }
        /// <summary>
        /// For Fix only - Start position
        /// </summary>
        [Description("For Fix connection only - Start position within file"), 
        ReadOnly(false),
        Category("Relative Position"),
        DefaultValue("0"),
        Browsable(true)]
        public int Start
        {
            get
            {
                return intStart;
            }
            set
            {
                intStart = value;
            }
        }

        /// <summary>
        /// For Fix only - End position
        /// </summary>
        [Description("For Fix connection only - End position within file"),
        ReadOnly(false),
        Category("Relative Position"),
        DefaultValue("0"),
        Browsable(true)]
        public int End
        {
            get
            {
                return intEnd;
            }
            set
            {
                intEnd = value;
            }
        }

        /// <summary>
        /// For Fix only - Field length
        /// </summary>
        [Description("For Fix fields only - Field length"), 
        ReadOnly(false),
        Category("Global Settings"),
        DefaultValue("0"),
        Browsable(true)]
        public int Length
        {
            get
            {
                return intLength;
            }
            set
            {
                intLength = value;
            }
        }

        /// <summary>
        /// Field content
        /// </summary>
        [Description("Field content"),
        ReadOnly(false),
        Category("Global Settings"),
        DefaultValue("0"),
        Browsable(false)]
        public string Text
        {
            get
            {
                return strText;
            }
            set
            {
                strText = value;
            }
        }

        /// <summary>
        /// Null/Not Null for database
        /// </summary>
        [ReadOnly(false),
        Category("Insert"),
        Description("Allow null value"),
        DefaultValue("true"),
        Browsable(true)]
        public bool AllowNull
        {
            get
            {
                return boolNull;
            }
            set
            {
                boolNull = value;
            }
        }

        /// <summary>
        /// Default for database
        /// </summary>
        [ReadOnly(false),
        Category("Insert"),
        Description("Default value exists and should be used for insert"),
        DefaultValue("false"),
        Browsable(true)]
        public bool DefaultFlag
        {
            get
            {
                return boolDefaultFlag;
            }
            set
            {
                boolDefaultFlag = value;
                // Turning the flag off discards the default text, so a later true starts again
                // from blank.
                if (!boolDefaultFlag)
                {
                    strDefault.Length = 0;
                }
                else
                {

                    // Only an empty default gets filled: with Length 4 it becomes four spaces. An
                    // existing default is kept as it is until Default or RetriveFixText pads it.
                    if (strDefault.ToString() == "")
                    {
                        for (int i = 0; i < intLength; i++)
                        {
                            strDefault.Append(" ");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Default value for insert for any string
        /// </summary>
        [ReadOnly(false),
        Category("Insert"),
        Description("Default value"),
        DefaultValue(""),
        Browsable(true)]
        public string Default
        {
            get
            {
                return strDefault.ToString();
            }
            set
            {
                // Assigning a default always turns the flag on, even for an empty string.
                boolDefaultFlag = true;
                strDefault.Length = 0;
                strDefault.Append(value);
                // Pads on the right to the Length in force now; longer values are kept whole, not
                // cut. Example: Length 5 and value "AB" give "AB" followed by three spaces.
                if (intLength > 0)
                {
                    if (strDefault.Length < intLength)
                    {
                        for (int i = strDefault.Length; i < intLength; i++)
                        {
                            strDefault.Append(" ");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keep field base type availabe to user
        /// </summary>
        [ReadOnly(false),
        Category("Process"),
        Description("Keep base type"),
        DefaultValue(""),
        Browsable(false)]
        public string Keep
        {
            get
            {
                return strKeep;
            }
            set
            {
                strKeep = value;
            }
        }

        /// <summary>
        /// Keep field base type available to programmer
        /// </summary>
        [ReadOnly(false),
        Category("Process"),
        Description("Keep base type"),
        DefaultValue(""),
        Browsable(false)]
        public int KeepIndex
        {
            get
            {
                return intKeep;
            }
            set
            {
                intKeep = value;
            }
        }

        /// <summary>
        /// Report field base type available to user
        /// </summary>
        [ReadOnly(false),
        Category("Process"),
        Description("Report base type"),
        DefaultValue(""),
        Browsable(false)]
        public string Report
        {
            get
            {
                return strReport;
            }
            set
            {
                strReport = value;
            }
        }

        /// <summary>
        /// Report field available to programmer
        /// </summary>
        [ReadOnly(false),
        Category("Process"),
        Description("Keep based type"),
        DefaultValue(""),
        Browsable(false)]
        public int ReportIndex
        {
            get
            {
                return intReport;
            }
            set
            {
                intReport = value;
            }
        }
        /// <summary>
        /// Based on defined attributes it will retrieve field from received string
        /// </summary>
        /// <param name="INString"></param>
        public void RetriveFixText(string INString)
        {
            // An empty record yields an empty Text, skipping both the default and the keep filter.
            // A null record throws NullReferenceException here.
            if (INString.Length > 0)
            {
                // With a default set, the record's content is ignored and the field always takes
                // the default. The default is padded again here in case Length grew after it was
                // assigned.
                if (boolDefaultFlag)
                {
                    if (strDefault.Length < intLength)
                    {
                        for (int i = strDefault.Length; i < intLength; i++)
                        {
                            strDefault.Append(" ");
                        }
                    }
                    strText = strDefault.ToString();
                }
                else
                {
                    // Needs a 1-based start and a positive width that end inside the record.
                    // Example: Start 5, Length 3 on "ABCDEFGHIJ" needs at least 7 characters (5 +
                    // 3 - 1) and yields Substring(4, 3) = "EFG".
                    if (intStart > 0 && intLength > 0 && INString.Length >= (intStart + intLength - 1))
                    {
                        strText = INString.Substring(intStart - 1, intLength);
                    }
                    else
                    {
                        // Bad settings or a short record raise this ApplicationException tagged
                        // with Source "FPException", so Substring never sees an out-of-range
                        // index.
                        ApplicationException xcpt = new ApplicationException("Field error:Invalid parameters (Start, Length or Overflow)");
                        xcpt.Source = "FPException";
                        throw xcpt;
                    }
                }
                //Process Keep data
                if (intKeep != -1)
                {
                    strText = ProcessKeep(intKeep, strText.ToCharArray());
                }
            }
            else
            {
                strText = "";
            }
        }
        /// <summary>
        /// Processed field available to the user  - keep
        /// </summary>
        private string ProcessKeep(int Index, char[] INString)
        {
            // Builds the result from the characters of INString found anywhere in chrKeepBaseType,
            // in their original order. Example: with the digits '0' to '9' in the array, "12-34"
            // becomes "1234".
            StringBuilder sbKeep = new StringBuilder();
            for (int i1 = 0; i1 < INString.Length; i1++)
            {
                bool found = false;
                // Stops at the first match; a character that is not found costs a full scan of all
                // 255 slots.
                for (int i2 = 0; !found && i2 < chrKeepBaseType.Length; i2++)
                {
                    if (chrKeepBaseType[i2] == INString[i1])
                    {
                        found = true;
                    }
                }
                //write to buffer
                if (found)
                    sbKeep.Append(INString[i1]);
            }
            return sbKeep.ToString();
        }
    }
}
