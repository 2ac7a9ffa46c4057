/*
 * Holds a mapping document in memory: its map name, type, DLL name and two lists of fields, IN and
 * OUT. LoadMap reads the XML in two passes. The first pass counts Field elements to size
 * INFieldArray and OUTFieldArray; the second fills them and adds the same objects to INFields and
 * OUTFields. SaveMap writes the layout LoadMap reads, and DeleteMap removes the file. The field
 * arrays are read directly by callers, so they stay null until LoadMap runs or MapINFields and
 * MapOUTFields assign them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.ComponentModel;

namespace NorreLix
{
    /// <summary>
    /// MapName is the property a property grid selects first for this type.
    /// </summary>
    [DefaultProperty("MapName")]
    public class TMap
    {
        
        /// <summary>
        /// Changed only by LoadMap, from the Type element upper-cased, and by SaveMap, which stores
        /// APPLY when it is blank.
        /// </summary>
        private string strType = "APPLY";
        private string strDLLName = "";
        private string strMap = "";
        /// <summary>
        /// Set by SaveMap to the target path and written as the root's name attribute.
        /// </summary>
        private string strConnectionString = "";
        /// <summary>
        /// Field counts from LoadMap's first pass; they size the arrays and back INCount and
        /// OUTCount.
        /// </summary>
        private int intINFieldCount = 0;
        private int intOUTFieldCount = 0;
        private char[][] BaseTypes = new char[255][];
        private char[] BaseType = new char[255];
        private System.Collections.Hashtable BaseTypesCollection = new System.Collections.Hashtable();
        private List<String> DelimitedFieldsParsed = new System.Collections.Generic.List<String>();
        private TMapFields SourceFields = new TMapFields();
        /// <summary>
        /// These collections hold the same TMapField objects as the arrays, so a change made
        /// through one shows in the other.
        /// </summary>
        public  TMapFields INFields = new TMapFields();
        public TMapFields OUTFields = new TMapFields();
        /// <summary>
        /// Filled in document order by LoadMap; null before that.
        /// </summary>
        public TMapField[] INFieldArray;
        public TMapField[] OUTFieldArray;

        /// <summary>
        /// Keeps INFields array of TMapFields
        /// </summary>
        [ReadOnly(false),
        Category("Fields"),
        Description("All IN fields")]
        public TMapField[] MapINFields
        {
            get
            {
                return INFieldArray;
            }
            set
            {
                INFieldArray = value;
            }
        }

        /// <summary>
        /// Keeps OUTFields array of TMapFields
        /// </summary>
        [ReadOnly(false),
        Category("Fields"),
        Description("All OUT fields")]
        public TMapField[] MapOUTFields
        {
            get
            {
                return OUTFieldArray;
            }
            set
            {
                OUTFieldArray = value;
            }
        }
        
        /// <summary>
        /// Mapping Type
        /// </summary>
        [ReadOnly(false),
        Category("Global Settings"),
        DefaultValue("APPLY"),
        Description("Mapping Type - APPLY")]
        public string Type
        {
            // There is no setter, so only LoadMap and SaveMap change the type.
            get { return strType;}
        }

        /// <summary>
        /// Name of the plugin DLL
        /// </summary>
        [ReadOnly(false),
        Category("Global Settings"),
        DefaultValue(""),
        Description("DLL Name")]
        public string DLLName
        {
            get
            {
                return strDLLName;
            }
            set
            {
                strDLLName = value;
            }
        }

        /// <summary>
        /// Map Name
        /// </summary>
        [ReadOnly(false),
        Category("Global Settings"),
        DefaultValue(""),
        Description("Map Name")]
        public string MapName
        {
            get
            {
                return strMap;
            }
            set
            {
                strMap = value;
            }
        }

        /// <summary>
        /// Location by Index
        /// </summary>
        public TMapField INField(int Index)
        {
            // 1-based: INField(1) returns INFieldArray[0], and INField(0) throws
            // IndexOutOfRangeException.
            return INFieldArray[Index - 1];
        }

        /// <summary>
        /// Location by Index
        /// </summary>
        public TMapField OUTField(int Index)
        {
            // Same 1-based indexing as INField, over the OUT fields.
            return OUTFieldArray[Index - 1];
        }

        /// <summary>
        /// Number of IN fields
        /// </summary>
        [ReadOnly(true),
        Browsable(false),
        Category("Global Settings"),
        DefaultValue("0"),
        Description("Total number of IN fields")]
        public int INCount
        {
            get
            {
                return intINFieldCount;
            }
        }

        /// <summary>
        /// Number of OUT fields
        /// </summary>
        [ReadOnly(true),
        Browsable(false),
        Category("Global Settings"),
        DefaultValue("0"),
        Description("Total number of OUT fields")]
        public int OUTCount
        {
            get
            {
                return intOUTFieldCount;
            }
        }

        /// <summary>
        /// Loads mapping document file
        /// </summary>
        /// <param name="FileName"></param>
        public void LoadMap(string FileName)
        {
            XmlDocument objXML = new XmlDocument();
            // With no resolver, external resources the document refers to are not fetched while
            // loading.
            objXML.XmlResolver = null;
            try
            {
                int i = 0;
                // Counts and collections are reset, but MapName, Type and DLLName are not, so a
                // document without those elements keeps the earlier values.
                intINFieldCount = 0;
                intOUTFieldCount = 0;
                INFields.Clear();
                OUTFields.Clear();
                //Load XML
                objXML.Load(FileName);
                XmlNode XMLD;
                XMLD = objXML.DocumentElement;
                // First pass: only direct children of the root are read, and element names compare
                // case-insensitively through ToUpper.
                foreach (XmlNode xN in XMLD.ChildNodes)
                {
                    if (xN.Name.ToUpper() == "MAP")
                    {
                        strMap = xN.InnerText;
                    }
                    if (xN.Name.ToUpper() == "TYPE")
                    {
                        // Uses the element's inner XML rather than its text, upper-cased, so
                        // <Type>apply</Type> gives APPLY.
                        strType = xN.InnerXml.ToUpper();
                    }
                    if (xN.Name.ToUpper() == "DLL")
                    {
                        strDLLName = xN.InnerText;
                    }

                    if (xN.Name.ToUpper() == "INFIELDS")
                    {
                        foreach (XmlNode xNN in xN.ChildNodes)
                        {
                            if (xNN.Name.ToUpper() == "FIELD")
                            {
                                intINFieldCount = intINFieldCount + 1;
                            }
                        }
                    }
                    if (xN.Name.ToUpper() == "OUTFIELDS")
                    {
                        foreach (XmlNode xNN in xN.ChildNodes)
                        {
                            if (xNN.Name.ToUpper() == "FIELD")
                            {
                                intOUTFieldCount = intOUTFieldCount + 1;
                            }
                        }
                    }

                }
                // Sized from the first-pass counts before the second pass fills them.
                INFieldArray = new TMapField[intINFieldCount];
                OUTFieldArray = new TMapField[intOUTFieldCount];
                i = 0;
                foreach (XmlNode xN in XMLD.ChildNodes)
                {
                    if (xN.Name.ToUpper() == "INFIELDS")
                    {
                        i = 0;
                        foreach (XmlNode xNN in xN.ChildNodes)
                        {
                            if (xNN.Name.ToUpper() == "FIELD")
                            {
                                INFieldArray[i] = new TMapField();
                                // The first attribute gives the name, whatever that attribute is
                                // called; SaveMap writes it as name.
                                INFieldArray[i].Name = xNN.Attributes[0].Value;
                                foreach (XmlNode xNNN in xNN.ChildNodes)
                                {
                                    switch (xNNN.Name.ToUpper())
                                    {
                                        // An empty Default element still turns the flag on but
                                        // leaves the default empty; only non-empty text is
                                        // assigned.
                                        case "DEFAULT":
                                            INFieldArray[i].DefaultFlag = true;
                                            if (xNNN.InnerText.Length > 0)
                                            {
                                                INFieldArray[i].Default = xNNN.InnerText;
                                            }
                                            break;
                                        case "MAPFIELD":
                                            INFieldArray[i].MapField = xNNN.InnerText;
                                            break;
                                        case "LINKFIELD":
                                            INFieldArray[i].LinkField = xNNN.InnerText;
                                            break;
                                        case "LINKISOUTFIELD":
                                            // Accepts true or false in any letter case; other text
                                            // throws FormatException, which is reported below as a
                                            // load error.
                                            INFieldArray[i].LinkIsOutField = Convert.ToBoolean(xNNN.InnerXml);
                                            break;
                                    }
                                }
                                INFields.Add(INFieldArray[i]);
                                i = i + 1;
                            }
                        }
                    }
                    if (xN.Name.ToUpper() == "OUTFIELDS")
                    {
                        i = 0;
                        foreach (XmlNode xNN in xN.ChildNodes)
                        {
                            if (xNN.Name.ToUpper() == "FIELD")
                            {
                                OUTFieldArray[i] = new TMapField();
                                OUTFieldArray[i].Name = xNN.Attributes[0].Value;
                                foreach (XmlNode xNNN in xNN.ChildNodes)
                                {
                                    switch (xNNN.Name.ToUpper())
                                    {
                                        case "MAPFIELD":
                                            OUTFieldArray[i].MapField = xNNN.InnerText;
                                            break;
                                        case "LINKFIELD":
                                            OUTFieldArray[i].LinkField = xNNN.InnerText;
                                            break;
                                        case "DEFAULT":
                                            OUTFieldArray[i].DefaultFlag = true;
                                            if (xNNN.InnerText.Length > 0)
                                            {
                                                OUTFieldArray[i].Default = xNNN.InnerText;
                                            }
                                            break;
                                        case "LINKISOUTFIELD":
                                            OUTFieldArray[i].LinkIsOutField = Convert.ToBoolean(xNNN.InnerXml);
                                            break;
                                    }
                                }
                                OUTFields.Add(OUTFieldArray[i]);
                                i = i + 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Every failure, from a missing file to bad XML, surfaces as an
                // ApplicationException prefixed "Load Map:" with Source "System".
                ApplicationException underlyingEx = new ApplicationException("Load Map:" + ex.Message);
                underlyingEx.Source = "System";
                throw underlyingEx;
            }
            
        }

        /// <summary>
        /// Saves mapping document file
        /// </summary>
        public void SaveMap(string SourceName)
        {
            StreamWriter objSW = null;
            try
            {

                // The path itself becomes the Source name attribute.
                this.strConnectionString = SourceName;

                // Overwrites any existing file and writes UTF-8, matching the declaration on the
                // next line.
                objSW = new StreamWriter(SourceName, false, System.Text.Encoding.UTF8);
                objSW.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                // SecurityElement.Escape turns &, <, >, quotes and apostrophes into entities, so
                // those characters load back intact.
                objSW.WriteLine("<Source name=\"" + System.Security.SecurityElement.Escape(strConnectionString.Trim()) + "\">");

                objSW.WriteLine("  <Map>" + System.Security.SecurityElement.Escape(strMap.Trim()) + "</Map>");
                // A blank type is stored back as APPLY, so saving also changes the field.
                if (strType.Trim() == "")
                {
                    strType = "APPLY";
                }
                objSW.WriteLine("  <Type>" + strType.Trim() + "</Type>");
                // The DLL element is written only when a name is set; loading such a file then
                // leaves DLLName as it was.
                if (strDLLName.Trim() != "")
                {
                    objSW.WriteLine("  <DLL>" + System.Security.SecurityElement.Escape(strDLLName.Trim()) + "</DLL>");
                }
                if (INFieldArray != null && INFieldArray.Length > 0)
                {
                    objSW.WriteLine("    <INFields>");
                    foreach (TMapField objArr in INFieldArray)
                    {
                        // A field without a name gets its MapField as name; this changes the field
                        // object itself, not just the output.
                        if (objArr.Name.Trim() == "")
                        {
                            objArr.Name = objArr.MapField;
                        }
                        objSW.WriteLine("      <Field name =\"" + System.Security.SecurityElement.Escape(objArr.Name) + "\">");
                        objSW.WriteLine("        <MapField>" + System.Security.SecurityElement.Escape(objArr.MapField) + "</MapField>");
                        objSW.WriteLine("        <LinkField>" + System.Security.SecurityElement.Escape(objArr.LinkField) + "</LinkField>");
                        // Written only when true, as "True"; LoadMap leaves the flag false when
                        // the element is absent, so both cases load back unchanged.
                        if (objArr.LinkIsOutField)
                        {
                            objSW.WriteLine("        <LinkIsOutField>" + objArr.LinkIsOutField.ToString() + "</LinkIsOutField>");
                        }
                        // The Default element appears only with the flag set, so an empty default
                        // still loads back with the flag on.
                        if (objArr.DefaultFlag)
                        {
                            objSW.WriteLine("        <Default>" + System.Security.SecurityElement.Escape(objArr.Default) + "</Default>");
                        }
                        objSW.WriteLine("      </Field>");
                    }
                    objSW.WriteLine("    </INFields>");
                }
                if (OUTFieldArray != null && OUTFieldArray.Length > 0)
                {
                    objSW.WriteLine("    <OUTFields>");
                    // OUT fields follow the same layout and rules as IN fields.
                    foreach (TMapField objArr in OUTFieldArray)
                    {
                        if (objArr.Name.Trim() == "")
                        {
                            objArr.Name = objArr.MapField;
                        }
                        objSW.WriteLine("      <Field name =\"" + System.Security.SecurityElement.Escape(objArr.Name) + "\">");
                        objSW.WriteLine("        <MapField>" + System.Security.SecurityElement.Escape(objArr.MapField) + "</MapField>");
                        objSW.WriteLine("        <LinkField>" + System.Security.SecurityElement.Escape(objArr.LinkField) + "</LinkField>");
                        if (objArr.LinkIsOutField)
                        {
                            objSW.WriteLine("        <LinkIsOutField>" + objArr.LinkIsOutField.ToString() + "</LinkIsOutField>");
                        }
                        if (objArr.DefaultFlag)
                        {
                            objSW.WriteLine("        <Default>" + System.Security.SecurityElement.Escape(objArr.Default) + "</Default>");
                        }
                        objSW.WriteLine("      </Field>");
                    }
                    objSW.WriteLine("    </OUTFields>");
                }

                objSW.WriteLine("</Source>");
                objSW.Close();
                objSW.Dispose();


            }
            catch (Exception objEx)
            {
                // Closes the writer if it was created, then rethrows with a "Save Map:" prefix;
                // the file may be left partly written.
                if (objSW != null) objSW.Close();
                ApplicationException underlyingEx = new ApplicationException("Save Map:" + objEx.Message);
                underlyingEx.Source = "System";
                throw underlyingEx;
            }

        }
        
        /// <summary>
        /// Deletes a map 
        /// </summary>
        /// <param name="ProfileName">full name of map</param>
        public void DeleteMap(string ProfileName)
        {
            try
            {
                // File.Delete throws no exception when the file does not exist, so deleting a
                // missing map succeeds quietly. Other failures get a "Delete Map:" prefix.
                File.Delete(ProfileName);
            }
            catch (Exception objEx)
            {
                ApplicationException underlyingEx = new ApplicationException("Delete Map:" + objEx.Message);
                underlyingEx.Source = "System";
                throw underlyingEx;
            }
        }

    }

}
