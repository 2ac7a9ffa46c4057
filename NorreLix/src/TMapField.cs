/*
 * Describes one field of a mapping document: its name, the map-side field it stands for, the
 * statement field it links to, which statement that link points into, and an optional default.
 * TMap reads and writes these from XML, and TMInMemoryProcessing reads LinkField, LinkIsOutField
 * and Default for each record. DefaultFlag and Default are stored apart: setting Default turns the
 * flag on, but clearing the flag leaves the default text in place.
 */
using System.Text;
using System.ComponentModel;

namespace NorreLix
{
    /// <summary>
    /// Name is marked as the default property a property grid shows first.
    /// </summary>
    [DefaultProperty("Name")]
    public class TMapField
    {
        private string strName = "";
        private string strMapField = "";
        private string strLinkField = "";
        /// <summary>
        /// False means LinkField names a field read from the SELECT statement's connection; true
        /// means a field of the INSERT statement's connection. ProcessExtended uses this choice for
        /// both reading and writing.
        /// </summary>
        private bool boolLinkOUT = false;
        private string strText = "";
        private bool boolDefaultFlag = false;
        private StringBuilder strDefault = new StringBuilder();
        
        /// <summary>
        /// Field name
        /// </summary>
        [ReadOnly(false),
        Category("Global Settings"),
        Browsable(true),
        DefaultValue(""),
        Description("Field Name")]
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
        /// Default value flag
        /// </summary>
        [ReadOnly(false),
        Category("Global Settings"),
        Browsable(true),
        Description("Default value exists"),
        DefaultValue(false)]
        public bool DefaultFlag
        {
            get
            {
                return boolDefaultFlag;
            }
            set
            {
                // Only the flag changes; the stored default text is kept and is still returned by
                // Default.
                boolDefaultFlag = value;
            }
        }

        /// <summary>
        /// Link is IN (false) or OUT (true)
        /// </summary>
        [ReadOnly(false),
        Category("Global Settings"),
        Browsable(true),
        DefaultValue(false),
        Description("Link field is output field in insert statment (TRUE) or not (FALSE)")]
        public bool LinkIsOutField
        {
            get
            {
                return boolLinkOUT;
            }
            set
            {
                boolLinkOUT = value;
            }
        }

        /// <summary>
        /// Map field
        /// </summary>
        [ReadOnly(false),
        Category("Global Setting"),
        Browsable(true),
        Description("Map Field"),
        DefaultValue("")]
        public string MapField
        {
            get
            {
                return strMapField;
            }
            set
            {
                strMapField = value;
            }
        }

        /// <summary>
        /// Link field
        /// </summary>
        [ReadOnly(false),
        Category("Global Setting"),
        Browsable(true),
        Description("Link Field"),
        DefaultValue("")]
        public string LinkField
        {
            get
            {
                return strLinkField;
            }
            set
            {
                strLinkField = value;
            }
        }

        /// <summary>
        /// Default value field
        /// </summary>
        [ReadOnly(false),
        Category("Global Setting"),
        Browsable(true),
        Description("Default value"),
        DefaultValue("")]
        public string Default
        {
            get
            {
                return strDefault.ToString();
            }
            set
            {
                // Unlike TMField, no padding is added and the text is kept exactly as given; the
                // flag turns on even for an empty string.
                boolDefaultFlag = true;
                strDefault.Length = 0;
                strDefault.Append(value);
            }
        }
    }
}
