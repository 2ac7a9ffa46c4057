using System;
using System.Text;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Cryptography;


namespace NorreLix
{
	/// <summary>
	/// Data structure class that represent file/connection as set of fields
	/// </summary>
	[DefaultProperty("ConnectionString")]
	public class TMConnection
	{
		#region TMConnection private variables 
		private string strType = "";
		private string strTableName = "";
		private string strConnectionString = "";
		private int intFieldCount = 0;
		private char charQuote = ' ';
		private char charDelimiter;
		private XmlDocument docBaseType;
		private char[][] BaseTypes = new char[255][];
		private char[] BaseType = new char[255];
		private Hashtable BaseTypesCollection = new Hashtable();
		private bool boolEOF = false;
		private bool boolRead = false;
		private StreamReader sr;
		private StreamWriter stwr;
		private string line;
		private int intParsedLineLength = 0;
		private bool boolParsedLengthError = false;
		private bool boolSkipFirstLine = false;
		private string strConnectionName = "";
		private List<string> DelimitedFieldsParsed = new List<string>();
		private string strSQLDatabase = "";
		private string strSQLServer = "";
		private SqlConnection SQLConn;
		private SqlCommand command;
		private SqlDataReader reader;

		/// <summary>
		/// Total size in bytes
		/// </summary>
		public long TotalSizeInBytes;

		/// <summary>
		/// Bytes processed
		/// </summary>
		public long BytesProcessed;

		/// <summary>
		/// For FIX file type this variable equals to sum of all fields length from all 
		/// xml profiles, for delimited file type - number of fields, for MS SQL 
		/// connection type - 0
		/// </summary>
		public int ExpectedLineLength = 0;

		/// <summary>
		/// Create SQL table if file type is microsoft sql
		/// </summary>
		public bool SQLCreateTable = true;

		/// <summary>
		/// Temporary path used during the bulk SQL load process
		/// </summary>
		public string TempPath = "";

		/// <summary>
		/// Indicates if encryption was enabled
		/// </summary>
		public bool TMCCryptoEnable;
		
		/// <summary>
		/// Indicates if encryption should be ignored during read operation
		/// </summary>
		public bool TMCCryptoIgnoreRead;
		
		/// <summary>
		/// Indicates if encryption should be ignored during write operation
		/// </summary>
		public bool TMCCryptoIgnoreWrite;

		/// <summary>
		/// The password that will be used for encription and description
		/// </summary>
		public string TMCCryptoPassPhrase;

		/// <summary>
		/// The string that will be used for encription and description in combination with pass phrase
		/// </summary>
		public string TMCCryptoSaltValue;
		
		/// <summary>
		/// The hash algorithm used to derive the key from the pass phrase
		/// Possible values: "MD5", "SHA1"
		/// </summary>
		public string TMCCryptoHashAlgorithm;
		
		/// <summary>
		/// The number of iterations used to derive the key from the pass phrase
		/// </summary>
		public int TMCCryptoPasswordIterations;
		
		/// <summary>
		/// Initial vector used for encription and description
		/// </summary>
		public string TMCCryptoInitVector;
		
		/// <summary>
		/// Key size in bits used for encription and description
		/// Possible values: 128, 192, 256
		/// </summary>
		public int TMCCryptoKeySize;

		/// <summary>
		/// Class containing information about all fields available in the connection
		/// and also contains methods for manipulating them.
		/// </summary>
		public TMFields Fields = new TMFields();
		public TMField[] FieldArray;
		
		[Description("All fields"), Category("Global Settings"),ReadOnly(false)]
		public TMField[] ConnectionFields
		{
			get{return FieldArray;}
			set{FieldArray = value;}
		}

		[DefaultValue("FIX"), Category("Global Settings"),ReadOnly(false),Description("Connection Type - FIX,DELIMITED,MSSQL")]
		public string Type
		{
			get{return strType;}
			set{strType = value;}
		}
	
		[Description("Table or View Name - only for SQL Connection"),ReadOnly(false),DefaultValue(""),Category("SQL Connection")]
		public string TableName
		{
			get{return strTableName;}
			set{strTableName = value;}
		}

		[DefaultValue(""), Category("SQL Connection"),Description("Database Name - only for SQL Connection"),ReadOnly(false)]
		public string DatabaseName
		{
			get{return strSQLDatabase;}
			set{strSQLDatabase = value;}
		}
		
		[Category("SQL Connection"),DefaultValue(""),Description("Server Name - only for SQL Connection"),ReadOnly(false)]
		public string ServerName
		{
			get{return strSQLServer;}
			set{strSQLServer = value;}
		}

		[Description("Connection string for SQL Connection or path and file name for text files. If empty for SQL connection will be created using Database, Server and Security properties."),DefaultValue(""),Category("Global Settings"),ReadOnly(false)]
		public string ConnectionString
		{
			get{return strConnectionString;}
			set{strConnectionString = value;}
		}
		
		public string Name
		{
			get{return strConnectionName;}
			set{strConnectionName = value;}
		}

		[Description("Delimiter if file type is delimited"),Category("Type Delimited"),ReadOnly(false),DefaultValue("None")]
		public string Delimiter
		{
			get{return Convert.ToString(charDelimiter);}
			// Convert.ToChar throws when the text is not exactly one character, so "TAB" only
			// works through LoadProfile.
			set{charDelimiter = Convert.ToChar(value);}
		}

		[ReadOnly(false), DefaultValue("false"),Description("Column names in first line if file type is delimited"),Category("Type Delimited")]
		public bool ColumnNamesInFirstLine
		{
			get{return boolSkipFirstLine;}
			set{boolSkipFirstLine = value;}
		}
		
		[Description("Quote if file type is delimited"),Category("Type Delimited"),ReadOnly(false),DefaultValue("None")]
		public string Quote
		{
			get
			{
				string returnvar = "";
				// Both space and any unlisted char report "None", and AllFieldsText and OpenFile
				// treat space as no quoting.
				switch (Convert.ToString(charQuote))
				{
					case " ": returnvar = "None";break;
					case "\"": returnvar = "Double";break;
					case "'": returnvar = "Single";break;
					default: returnvar="None";break;
				}
				return returnvar;
			}
			set
			{
				switch (value.ToUpper())
				{
					case "NONE": charQuote = Convert.ToChar(" "); break;
					case "DOUBLE": charQuote = Convert.ToChar("\""); break;
					case "SINGLE": charQuote = Convert.ToChar("'"); break;
					default: charQuote = Convert.ToChar(" "); break;
				}
			}
		}
		#endregion

		#region TMConnection methods 

		/// <summary>
		/// Get nth field from the fields array
		/// </summary>
		/// <param name="Index">Index of the field starting from 1</param>
		/// <returns>The field object</returns>
		public TMField Field(int Index)
		{
			// Index starts at 1, so Field(1) is FieldArray[0].
			return FieldArray[Index - 1];
		}

		[Description("Total number of fields"),Category("Global Settings"),ReadOnly(true),DefaultValue("0"),Browsable(false)]
		public int Count
		{
			get{return intFieldCount;}
			set{intFieldCount = value;}
		}

		[Description("If file type is fix it's line length, for delimited is number of fields and 0 for other file types."),Category("Global Settings"),ReadOnly(true),DefaultValue("0"),Browsable(false)]
		public int ParsedLineLength
		{
			get{return intParsedLineLength;}
			set{intParsedLineLength = value;}
		}

		[Description("End of File indicator"),Category("Global Settings"),ReadOnly(true),DefaultValue("0"),Browsable(false)]
		public bool EOF
		{
			get{return boolEOF;}
		}

		[Description("Parsed Length Error indicator set to true if actual line length not equal to the sum of individual field length for fix file, actual number of fields not equal to the specified number of fields for delimited file or not set for other file types."),Category("Global Settings"),ReadOnly(true),DefaultValue("0"),Browsable(false)]
		public bool ParsedLengthError
		{
			get{return boolParsedLengthError;}
		}

		[Description("Line of text from the file"), ReadOnly(true), DefaultValue(""),Browsable(false),Category("Global Settings")]
		public string InputLine
		{
			get{return line;}
		}

		#endregion
		
		#region TMConnection new methods
		
		/// <summary>
		/// Loads an XML profile for the SQL Source
		/// </summary>
		/// <param name="FileName">Name the profile</param>
		public void LoadProfile(string FileName)
		{
			bool boolServerFlag = false;
			XmlDocument InputXmlDoc = new XmlDocument();
			try
			{
				InputXmlDoc.Load(FileName);
				// ChildNodes[1] is taken as the root, which holds only when the profile starts
				// with an XML declaration as its first node.
				XmlNode root = InputXmlDoc.ChildNodes[1];
				intFieldCount = 0;
				foreach (XmlNode ParentNode in root.ChildNodes)
				{
					if (ParentNode.Name.ToUpper() == "CONNECTION")
					{
						strConnectionString = ParentNode.InnerText;
					}
					if (ParentNode.Name.ToUpper() == "TYPE")
					{
						strType = ParentNode.InnerXml.ToUpper(); 
					}
					if (ParentNode.Name.ToUpper() == "DELIMITER")
					{
						if (ParentNode.InnerXml == "TAB")
						{
							charDelimiter = Convert.ToChar("\t");
						}
						else
						{
							charDelimiter = Convert.ToChar(ParentNode.InnerXml);
						}
					}
					if (ParentNode.Name.ToUpper() == "NAMESINFIRSTLINE")
					{
						boolSkipFirstLine = Convert.ToBoolean(ParentNode.InnerXml); 
					}
					if (ParentNode.Name.ToUpper() == "QUOTE")
					{
						Quote = ParentNode.InnerXml; 
					}
					if (ParentNode.Name.ToUpper() == "TABLENAME")
					{
						strTableName = ParentNode.InnerXml; 
					}
					if (ParentNode.Name.ToUpper() == "DATABASE")
					{
						strSQLDatabase = ParentNode.InnerXml; 
					}
					if (ParentNode.Name.ToUpper() == "SERVER")
					{
						strSQLServer = ParentNode.InnerXml; 
						boolServerFlag = true;
					}
					if (ParentNode.Name.ToUpper() == "TEMPPATH")
					{
						TempPath = ParentNode.InnerXml; 
					}
					if (ParentNode.Name.ToUpper() == "FIELDS")
					{
						foreach (XmlNode ChildNode in ParentNode.ChildNodes)
						{
							if (ChildNode.Name.ToUpper() == "FIELD")
							{
								intFieldCount++;
							}
						}
					}
				}
				if (boolServerFlag)
				{
					// A Server element replaces any Connection value with an integrated-security
					// string built after the loop, so Database may appear before or after Server.
					strConnectionString = "Integrated Security = true;" + "Data Source = " + strSQLServer + "; Initial Catalog = " + strSQLDatabase + ";";
				}
				FieldArray = new TMField[intFieldCount];
				int k = 0;
				foreach (XmlNode ParentNode in root.ChildNodes)
				{
					if (ParentNode.Name.ToUpper() == "FIELDS")
					{
						foreach (XmlNode ChildNode in ParentNode.ChildNodes)
						{
							if (ChildNode.Name.ToUpper() == "FIELD")
							{
								FieldArray[k] = new TMField();
								// The field name is the first attribute, whatever its name, so the
								// attribute order in the profile matters.
								FieldArray[k].Name = ChildNode.Attributes[0].Value;
								foreach (XmlNode ChildNode1 in ChildNode.ChildNodes)
								{
									switch (ChildNode1.Name.ToUpper())
									{
										case "START":
											FieldArray[k].Start = Convert.ToInt32(ChildNode1.InnerXml);
											break;
										case "END":
											FieldArray[k].End = Convert.ToInt32(ChildNode1.InnerXml);
											break;
										case "LENGTH":
											FieldArray[k].Length = Convert.ToInt32(ChildNode1.InnerXml);
											break;
										case "DEFAULT":
											FieldArray[k].DefaultFlag = true;
											// An empty Default element still sets DefaultFlag, yet
											// Default is left at its previous value.
											if (ChildNode1.InnerText.Length > 0) { FieldArray[k].Default = ChildNode1.InnerText;}
											break;
										case "NULL":
											FieldArray[k].AllowNull = true;
											// Null is allowed unless the text is exactly "No" in
											// any case.
											if (ChildNode1.InnerXml.ToUpper().Trim() == "NO"){ FieldArray[k].AllowNull = false;}
											break;
										case "KEEP":
											FieldArray[k].Keep = ChildNode1.InnerXml;
											// Each Keep name reads BaseTypes.xml only once; later
											// fields with the same name take the slot read then.
											if (!BaseTypesCollection.ContainsKey(ChildNode1.InnerXml))
											{
												docBaseType = new XmlDocument();
												// BaseTypes.xml is opened by relative path, so it is
												// looked up in the process's current directory.
												docBaseType.Load("BaseTypes.xml");
												XmlNode rootBT = docBaseType.ChildNodes[1];
												string INNode = "";
												foreach (XmlNode node in rootBT.ChildNodes)
												{
													// When several entries match, the last one wins;
													// when none match INNode stays empty and
													// LoadBaseType fails on the empty text.
													if (node.Attributes[0].Value == ChildNode1.InnerXml)
													{
														INNode = node.InnerXml;
													}
												}
												// A fresh buffer for each type, so a shorter list keeps
												// no characters left from an earlier, longer one.
												BaseType = new char[255];
												LoadBaseType(INNode, BaseType);
												// The base type slot is filled at the current
												// collection count before the key is added, so the
												// index kept in KeepIndex matches this slot.
												BaseTypes[BaseTypesCollection.Count] = new char[BaseType.Length];
												for (int j = 0; j < BaseType.Length; j++)
												{
													BaseTypes[BaseTypesCollection.Count][j] = BaseType[j];
												}
												BaseTypesCollection.Add(ChildNode1.InnerXml, BaseTypesCollection.Count);
											}
											FieldArray[k].KeepIndex = (int)BaseTypesCollection[ChildNode1.InnerXml];
											BaseTypes[FieldArray[k].KeepIndex].CopyTo(FieldArray[k].chrKeepBaseType, 0);
											break;
									}
								}
								Fields.Add(FieldArray[k]);
								k++;
							}
						}
					}
				}
				ExpectedLineLength = 0;
				// Fields gets cleared and filled again in FieldArray order, so the entries added
				// inside the loop above are not kept.
				Fields.Clear();
				foreach (TMField Field in FieldArray)
				{
					if (strType.ToUpper() == "FIX")
					{
						// FIX expects the sum of field lengths, for example 5+10+3=18 characters;
						// other types count one per field.
						ExpectedLineLength = ExpectedLineLength + Field.Length;
					}
					else
					{
						ExpectedLineLength = ExpectedLineLength + 1;
					}
					Fields.Add(Field);
				}
				// The profile path becomes Name, and SaveProfile() with no argument writes back to
				// it.
				strConnectionName = FileName;
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Load Profile:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}
	
		/// <summary>
		/// Saves the profile with the same name as it was loaded from.
		/// </summary>
		public void SaveProfile()
		{
			SaveProfile(strConnectionName);
		}
		
		/// <summary>
		/// Saves the profile with the specified name
		/// </summary>
		/// <param name="SourceName">Specified name of the profile. It can be a full path.</param>
		public void SaveProfile(string SourceName)
		{
			StreamWriter sw;
			try
			{
				sw = new StreamWriter(SourceName, false, System.Text.Encoding.UTF8);
				sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
				// The name attribute holds the connection string, not the profile name; the
				// connection string, field names and defaults are escaped for XML.
				sw.WriteLine("<Source name=\"" + System.Security.SecurityElement.Escape(strConnectionString.Trim()) + "\">");
				sw.WriteLine("  <Connection>" + System.Security.SecurityElement.Escape(strConnectionString.Trim()) + "</Connection>");
				sw.WriteLine("  <Type>" + strType.Trim() + "</Type>");  
				if (strType.Trim().ToUpper() == "DELIMITED")  
				{
					// A space delimiter is not saved, so it reads back as the char default.
					if (charDelimiter != ' ') 
					{
						if (charDelimiter == Convert.ToChar("\t"))
						{
							sw.WriteLine("  <Delimiter>TAB</Delimiter>");  
						}
						else
						{
							sw.WriteLine("  <Delimiter>" + charDelimiter.ToString() + "</Delimiter>");  
						}
					}
					if (charQuote != ' ') 
					{
						// The quote is written by its name (Double, Single), the form that
						// LoadProfile hands to the Quote setter.
						sw.WriteLine("  <Quote>" + Quote + "</Quote>");  
					}
				}
				if (boolSkipFirstLine)
				{
					sw.WriteLine("  <NamesInFirstLine>" + boolSkipFirstLine.ToString() + "</NamesInFirstLine>");
				}
				if (strTableName.Trim() != "") 
				{
					sw.WriteLine("  <TableName>" + strTableName.Trim() + "</TableName>");  
				}
				if (strSQLDatabase.Trim() != "") 
				{
					sw.WriteLine("  <Database>" + strSQLDatabase.Trim() + "</Database>");  
				}
				if (strSQLServer.Trim() != "") 
				{
					sw.WriteLine("  <Server>" + strSQLServer.Trim() + "</Server>");  
				}
				if (TempPath.Trim() != "") 
				{
					sw.WriteLine("  <TempPath>" + TempPath.Trim() + "</TempPath>");  
				}
				if (FieldArray.Length > 0)
				{
					sw.WriteLine("    <Fields>");  
					foreach (TMField Field in FieldArray)
					{
						sw.WriteLine("      <Field name =\"" + System.Security.SecurityElement.Escape(Field.Name) + "\">");  
						sw.WriteLine("        <Start>" + Field.Start.ToString() + "</Start>");  
						sw.WriteLine("        <End>" + Field.End.ToString() + "</End>");  
						sw.WriteLine("        <Length>" + Field.Length.ToString() + "</Length>");  
						if (Field.DefaultFlag)
						{
							sw.WriteLine("        <Default>" + System.Security.SecurityElement.Escape(Field.Default) + "</Default>"); 
						}
						if (!Field.AllowNull)
						{
							sw.WriteLine("        <Null>No</Null>");  
						}
						else
						{
							sw.WriteLine("        <Null>Yes</Null>");  
						}
						if (Field.Keep.Trim().Length > 0)
						{
							sw.WriteLine("        <Keep>" + Field.Keep.Trim() + "</Keep>");  
						}
						sw.WriteLine("      </Field>");  
					}
					sw.WriteLine("    </Fields>"); 
				}
				sw.WriteLine("</Source>");  
				sw.Close();
				sw.Dispose();
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Save Profile:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}
		
		/// <summary>
		/// Loads the fields object from the text line based on the profile defining the file
		/// </summary>
		/// <param name="INString">The line of tex</param>
		public void LoadFields(string INString)
		{
			try
			{
				boolParsedLengthError = false;
				switch (this.Type.ToUpper())
				{
					case "FIX":
						// A line of the wrong length is flagged and its fields are left holding
						// the previous line's values.
						if (INString.Length != ExpectedLineLength) { boolParsedLengthError = true; }
						else
						{
							for (int i = 0; i < intFieldCount; i++) { FieldArray[i].RetriveFixText(INString); }
						}
						break;
					case "DELIMITED":
						DelimitedFieldsParsed.Clear();
						// With a single field the whole line becomes its text with no splitting or
						// unquoting, and no length error is ever raised.
						if (FieldArray.Length == 1)
						{
							FieldArray[0].Text = INString;
						}
						else
						{
							DelimitedFieldsParsed = SplitDelimitedTextLine(INString, charDelimiter, charQuote);
							if (FieldArray.Length != DelimitedFieldsParsed.Count)
							{
								boolParsedLengthError = true;
							}
							// On a count mismatch only the overlapping fields are filled; extra
							// parsed values are dropped and missing fields keep their previous
							// text.
							if (FieldArray.Length >= DelimitedFieldsParsed.Count)
							{
								for (int i = 0; i < DelimitedFieldsParsed.Count; i++)
								{
									FieldArray[i].Text = DelimitedFieldsParsed[i];
								}
							}
							else
							{
								for (int i = 0; i < FieldArray.Length; i++)
								{
									FieldArray[i].Text = DelimitedFieldsParsed[i];
								}
							}
						}
						break;
					case "MSSQL":
						for (int i = 0; i < intFieldCount; i++)
						{
							// Columns are read by position, so the table's column order must match
							// the profile's field order.
							FieldArray[i].Text = reader.IsDBNull(i) ? "" : reader.GetSqlString(i).ToString(); 
						}
						break;
				}
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Load Fields:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}

		/// <summary>
		/// Deletes the file that contains the specified profile
		/// </summary>
		/// <param name="ProfileName">Name of the file that profile is stored in</param>
		public void DeleteProfile(string ProfileName)
		{
			try
			{
				File.Delete(ProfileName);
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Delete Profile:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}

		/// <summary>
		/// Returns a string of all the fields representing a text line from the processing file.
		/// </summary>
		/// <returns>The output text line</returns>
		public string AllFieldsText()
		{
			StringBuilder sb = new StringBuilder();
			switch (Type)
			{
				case "FIX":
					for(int i = 0; i < intFieldCount; i++)
					{
						if (FieldArray[i].Text.Length < FieldArray[i].Length)
						{
							sb.Append(FieldArray[i].Text);
							// Short values are padded with spaces and long ones cut to the field
							// length, so a FIX line always has exactly the expected length.
							sb.Append(Convert.ToChar(" "), FieldArray[i].Length - FieldArray[i].Text.Length);
						}
						else
						{
							sb.Append(FieldArray[i].Text.Substring(0, FieldArray[i].Length));
						}
					}
					break;
				case "MSSQL":
					for (int i = 0; i < intFieldCount; i++)
					{
						sb.Append(FieldArray[i].Text + "\t");  
					}
					break;
				case "DELIMITED":
					for(int i = 0; i < intFieldCount; i++)
					{
						switch (charQuote)
						{
							// A value holding the delimiter is quoted. Embedded quotes are never escaped.
							case ' ':if (FieldArray[i].Text.IndexOf(Convert.ToString(charDelimiter)) >= 0)
									 {
										 sb.Append("\"" + FieldArray[i].Text + "\"");
									 }
									 else
									 {
										 sb.Append(FieldArray[i].Text);
									 }
								break;
							case '"':sb.Append("\"" + FieldArray[i].Text + "\"");
								break;
							case '\'':sb.Append("'" + FieldArray[i].Text + "'");
								break;
							default:if (FieldArray[i].Text.IndexOf(Convert.ToString(charDelimiter)) >= 0)
									{
										sb.Append("\"" + FieldArray[i].Text + "\"");
									}
									else
									{
										sb.Append(FieldArray[i].Text);
									}
								break;
						}
						// The delimiter goes between fields only, with none trailing.
						if (i != intFieldCount - 1)
						{
							sb.Append(Convert.ToString(charDelimiter));
						}
					}
					break;
			}
			return sb.ToString();
		}

		private void LoadBaseType(string INString, char[] OUTBT)
		{
			int intIndex = 0;
			int ii = 0;
			// The loop walks commas from the second one on; text up to the first comma is parsed
			// on the first pass. Example: "48,49,50" gives chars 48, 49 and 50.
			for (ii = 0; INString.IndexOf(",", ii + 1) > 0; ii = INString.IndexOf(",", ii + 1))
			{
				if (ii == 0)
				{
					OUTBT[intIndex] = Convert.ToChar(Convert.ToInt16(INString.Substring(0, INString.IndexOf(",", ii))));
				}
				else
				{
					OUTBT[intIndex] = Convert.ToChar(Convert.ToInt16(INString.Substring(ii + 1, INString.IndexOf(",", ii + 1) - ii - 1)));
				}
				intIndex += 1;
			}
			// The number after the last comma is always stored, so a list with no comma yields one
			// char parsed from the whole string.
			OUTBT[intIndex] = Convert.ToChar(Convert.ToInt16(INString.Substring(ii > 0 ? ii + 1 : 0)));
		}

		private string Keep(int Index, char[] INString) 

		{
			StringBuilder sb = new StringBuilder();
			int i = 0;
			int j = 0;
			bool boolNotFound = false;
			for (i = 0; i < INString.Length; i++)
			{
				boolNotFound = false;
				j = 0;
				// Characters are kept only if they occur in this base type's list; all others are
				// dropped, and order and duplicates are left as they are.
				while (!boolNotFound && j < BaseTypes[Index].Length)
				{
					if (BaseTypes[Index][j] == INString[i])
					{
						boolNotFound = true;
					}
					j++;
				}
				if (boolNotFound)
				{
					sb.Append(INString[i]);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Opens the file and prepares it for the reading or writing operation.
		/// </summary>
		/// <param name="Read">True - read, False - write</param>
		public void Open(bool Read)
		{
			boolRead = Read;
			OpenFile();
		}

		/// <summary>
		/// Opens the file and prepares it for the reading or writing operation.
		/// </summary>
		/// <param name="Read">True - read, False - write</param>
		/// <param name="ConnectionString">Connection string or file name representing the input or output file.</param>
		public void Open(bool Read, string ConnectionString)
		{
			boolRead = Read;
			strConnectionString = ConnectionString;
			OpenFile();
		}

		/// <summary>
		/// Opens the file or sql source according to the connection type.
		/// </summary>
		private void OpenFile()
		{
			ExpectedLineLength = 0;
			try
			{
				switch (strType.ToUpper())
				{
					case "FIX":
					case "DELIMITED":
						foreach (TMField Field in FieldArray)
						{
							if (strType.ToUpper() == "FIX")
							{
								ExpectedLineLength = ExpectedLineLength + Field.Length;
							}
							else
							{
								ExpectedLineLength = ExpectedLineLength + 1;
							}
						}
						boolEOF = false;
						if (boolRead)
						{
							// Encoding.Default is the system ANSI code page, which must match the
							// one used when the file was written.
							sr = new StreamReader(strConnectionString, System.Text.Encoding.Default);
							boolEOF = sr.EndOfStream;
							FileInfo fiInput = new FileInfo(strConnectionString);
							TotalSizeInBytes = fiInput.Length;
							BytesProcessed = 0;
						}
						else
						{
							bool boolEmptyFile = true;
							if (File.Exists(strConnectionString))
							{
								FileInfo fiOutput = new FileInfo(strConnectionString);
								if (fiOutput.Length > 0)
								{
									boolEmptyFile = false;
								}
							}
							stwr = new StreamWriter(strConnectionString, true, System.Text.Encoding.Default);
							// A header is written only for a new or empty DELIMITED file, so
							// appending to a file that already has a header does not add a second
							// one.
							if (boolSkipFirstLine && strType.ToUpper() == "DELIMITED" && boolEmptyFile)
							{
								StringBuilder sbHeader = new StringBuilder();
								for (int i = 0; i < intFieldCount; i++)
								{
									switch (charQuote)
									{
										case ' ':if (FieldArray[i].Name.IndexOf(Convert.ToString(charDelimiter)) > 0)
												 {
													 sbHeader.Append("\"" + FieldArray[i].Name + "\"");
												 }
												 else
												 {
													 sbHeader.Append(FieldArray[i].Name);
												 }
											break;
										case '"':sbHeader.Append("\"" + FieldArray[i].Name + "\"");
											break;
										case '\'':sbHeader.Append("'" + FieldArray[i].Name + "'");
											break;
										default:if (FieldArray[i].Name.IndexOf(Convert.ToString(charDelimiter)) > 0)
												{
													sbHeader.Append("\"" + FieldArray[i].Name + "\"");
												}
												else
												{
													sbHeader.Append(FieldArray[i].Name);
												}
											break;
									}
									if (i != intFieldCount - 1)
									{
										sbHeader.Append(Convert.ToString(charDelimiter));
									}
								}
								if (TMCCryptoEnable && !TMCCryptoIgnoreWrite)
								{
									stwr.WriteLine(EncryptLine(sbHeader.ToString()));
								}
								else
								{
									stwr.WriteLine(sbHeader.ToString());
								}
							}
						}
						break;
					case "MSSQL":
						boolEOF = false;
						if (boolRead)
						{
							SQLConn = new SqlConnection();
							SQLConn.ConnectionString = strConnectionString;
							SQLConn.Open();
							command = new SqlCommand();
							// ']' in the table name is doubled so the name stays a single
							// bracketed identifier.
							command.CommandText = "select * from [" + strTableName.Trim().Replace("]", "]]") + "]";
							command.Connection = SQLConn;
							command.CommandTimeout = 3600;
							reader = command.ExecuteReader();
						}
						else
						{
							if (TempPath.Trim().Length == 0)
							{
								// With no TempPath set, the staging file goes to C:\; a trailing
								// backslash is added so the table name joins as a file name.
								TempPath = "C:\\";
							}
							else if (!TempPath.EndsWith("\\"))
							{
								TempPath += "\\";
							}
							// The staging file is overwritten each time, unlike text outputs,
							// which are appended to.
							stwr = new StreamWriter(TempPath + strTableName, false, System.Text.Encoding.Default);
						}
						break;
					default:
						boolEOF = true;
						ApplicationException AppException = new ApplicationException("Unknown Connection Type " + strType);
						AppException.Source="System";
						throw AppException;
				}
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Open File:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}
	
		/// <summary>
		/// Closes opened file or sql source.
		/// </summary>
		public void Close()
		{
			try
			{
				switch (strType.ToUpper())
				{
					case "FIX":
					case "DELIMITED":
						boolEOF = true;
						// Close relies on boolRead from the last Open, so calling it without an
						// Open reaches a stream that was never created.
						if (boolRead)
						{
							sr.Close(); sr.Dispose();
						}
						else
						{
							stwr.Close(); stwr.Dispose();
						}
						break;
					case "MSSQL":
						boolEOF = true;
						if (boolRead)
						{
							SQLConn.Close(); SQLConn.Dispose();
							command.Dispose();
							reader.Close(); reader.Dispose();
						}
						else
						{
							stwr.Close();
							stwr.Dispose();
							// The staged rows are loaded only after the writer is closed, so the
							// file is flushed and released before SQL Server reads it.
							SQLConn = new SqlConnection(strConnectionString);
							SQLConn.Open();
							// When SQLCreateTable is true, an existing table of that name is
							// dropped and rebuilt from the fields before the load.
							if (SQLCreateTable)
							{
								StringBuilder sbDDL = CreateSQLDDL();
								command = new SqlCommand(sbDDL.ToString(), SQLConn);
								command.CommandTimeout = 3600;
								command.ExecuteNonQuery();
							}				
							else
							{
								command = new SqlCommand("", SQLConn);
							}
							command.CommandTimeout = 3600;
							// The table is named as [database].dbo.[table] and ']' is doubled
							// so names with brackets stay one identifier; with no database set
							// it becomes .dbo.[table].
							command.CommandText = @"BULK INSERT " + (strSQLDatabase.Length > 0 ? "[" + strSQLDatabase.Replace("]", "]]") + "]" : "") + ".dbo." + "[" + strTableName.Replace("]", "]]") + "]";
							// The file path is a string literal in the statement, so single
							// quotes are doubled. The path is the one OpenFile used for
							// writing, TempPath plus table name.
							command.CommandText += "FROM '" + (TempPath + strTableName).Replace("'", "''") + "'";
							// ROWTERMINATOR is tab-newline because AllFieldsText ends every
							// MSSQL field, the last one too, with a tab and WriteLine adds the
							// newline.
							command.CommandText += "WITH (FIELDTERMINATOR = '\\t',ROWTERMINATOR = '\\t\\n')";
							command.ExecuteNonQuery();
							command.Dispose();
							SQLConn.Close(); SQLConn.Dispose();
						}
						break;
					default:
						boolEOF = true;
						ApplicationException AppException = new ApplicationException("Unknown Connection Type " + strType);
						AppException.Source="System";
						throw AppException;
				}
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Close File:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}

		#region TMConnection read/write methods 

		/// <summary>
		/// Reads a line of text from the file and performs serialization into the class fields
		/// </summary>
		public void ReadNextLineParsed()
		{
			try
			{
				switch (strType.ToUpper())
				{
					case "FIX":
					case "DELIMITED":
						line = sr.ReadLine();
						if (line == null)
						{
							boolEOF = true;
							// The reader is disposed at end of file, so a later Close call on this
							// reader repeats the Close and Dispose.
							sr.Close(); sr.Dispose();
						}
						else
						{
							//if encryption is enabled then decrypt
							if (TMCCryptoEnable && !TMCCryptoIgnoreRead)
							{
								LoadFields(DecryptLine(line));
							}
							else
							{
								LoadFields(line);
							}
							// The + 2 assumes CRLF line ends; with LF-only files BytesProcessed
							// runs ahead by one byte per line.
							BytesProcessed = BytesProcessed + line.Length + 2;
						}
						break;
					case "MSSQL":
						if (reader.Read())
						{
							LoadFields("SQL");
						}
						else
						{
							boolEOF = true;
							// Reaching the end of a table closes the connection, so the caller
							// should not call Close again.
							Close();
						}
						break;
					default:
						boolEOF = true;
						ApplicationException AppException = new ApplicationException("Unknown Connection Type " + strType);
						AppException.Source="System";
						throw AppException;
				}
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Read Parsed Line:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}

		/// <summary>
		/// Saves a line of text to the file (or sql source) from the fields in the class.
		/// </summary>
		public void WriteLineParsed()
		{
			try
			{
				switch (strType.ToUpper())
				{
					case "FIX":
					case "DELIMITED":
						if (TMCCryptoEnable && !TMCCryptoIgnoreWrite)
						{
							stwr.WriteLine(EncryptLine(AllFieldsText()));
						}
						else
						{
							stwr.WriteLine(AllFieldsText());
						}
						break;
					case "MSSQL":
						// MSSQL rows are written without encryption, so BULK INSERT can read the
						// staged file as plain text.
						stwr.WriteLine(AllFieldsText());
						break;
					default:
						ApplicationException AppException = new ApplicationException("Unknown Connection Type " + strType);
						AppException.Source="System";
						throw AppException;
				}			
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Write Line Parsed:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}

		#endregion 

		/// <summary>
		/// Gets the list of fields from a delimited line
		/// </summary>
		/// <param name="Line"></param>
		/// <param name="Delimiter"></param>
		/// <param name="INQuote"></param>
		/// <returns></returns>
		private List<string> SplitDelimitedTextLine(string Line, char Delimiter, char INQuote)
		{
			List<string> Values = new List<string>();
			if (Line == null || Line.Length <= 0) return Values;
			char delimiter = Delimiter;
			// Any quote setting other than single, including None, splits on double quotes, so a
			// double-quoted field is still unwrapped on read.
			char quote = Convert.ToChar("\"");
			if (INQuote == Convert.ToChar("'")){quote = Convert.ToChar("'");}
			bool boolText = true;
			bool boolEOL = false;
			bool boolEOF = false;
			int intIndex = 0;
			int intCommas = 0;
			StringBuilder sbWord = new StringBuilder("", 10000);
			// A quote as the very first character opens a quoted first field; the quote itself is
			// skipped and is never part of the value.
			if (Line[intIndex] == quote){boolText = false; intIndex += 1;}
			int intMaxLength = Line.Length - 1;
			try
			{
				while (!boolEOF)
				{
					if (boolText) // Outside string
					{
						if (Line[intIndex] != delimiter)
						{
							// Outside quotes, a quote followed straight by the delimiter closes
							// the word and marks the next field as quoted. Example: a"|"b with '|'
							// yields "a" and then reads b as quoted.
							if (intIndex + 1 < Line.Length && Line[intIndex] == quote && Line[intIndex + 1] == delimiter)
							{
								Values.Add(sbWord.ToString());
								sbWord.Length = 0;
								intIndex += 2;
								intCommas += 1;
								boolText = false;
							}
							else
							{
								sbWord.Append(Line[intIndex]);
								intIndex += 1;
							}
						}
						else
						{
							Values.Add(sbWord.ToString());
							sbWord.Length = 0;
							intIndex += 1;
							intCommas += 1;
							// A quote right after a delimiter starts a quoted field, so the quote
							// is skipped and delimiters inside it are kept as text.
							if (intIndex < Line.Length && Line[intIndex] == quote)
							{
								intIndex += 1;
								boolText = false;
							}
						}
					}
					else // Inside string
					{
						if ((Line[intIndex] == quote && Line[intIndex + 1] == delimiter) || (Line[intIndex] == quote && Line[intIndex + 1] == Convert.ToChar("\n")))
						{
							Values.Add(sbWord.ToString());
							if (Line[intIndex] == quote && Line[intIndex + 1] == Convert.ToChar("\n"))
							{
								boolEOL = true;
							}
							else
							{
								sbWord.Length = 0;
								intIndex += 2;
								intCommas += 1;
								// After skipping quote and delimiter the index can pass the end;
								// then the line is treated as finished with nothing more to add.
								if (Line.Length < intIndex)
								{
									boolEOL = true;
								}
								else if (intMaxLength <= intIndex)
								{
									boolText = true;
								}
								else
								{
									if (Line[intIndex] == quote)
									{
										intIndex += 1;
										boolText = false;
									}
									else
									{
										boolText = true;
									}
								}
							}
						}
						else
						{
							sbWord.Append(Line[intIndex]);
							intIndex += 1;
						}
					}
					// The loop ends at the last character, or one earlier when inside quotes,
					// because the closing quote is left unconsumed and must not be appended.
					if (intIndex > intMaxLength || (intIndex + 1 > intMaxLength && !boolText))
					{
						boolEOF = true;
					}
					else if (Line[intIndex] == Convert.ToChar("\n"))
					{
						boolEOF = true;
					}
				}
				// When a quoted field ended with quote plus newline it was already added, so
				// adding sbWord again here would duplicate it.
				if (!boolEOL){Values.Add(sbWord.ToString());}
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Split Delimited Line:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
			return Values;
		}

		/// <summary>
		/// Loads all fields in the connection from the first line in the delimited file
		/// </summary>
		/// <param name="NamesInLine">True - field names are in the first line of the file, False - FIELD0, FIELD1, FIELD2 ...</param>
		public void LoadFieldsFromDelimitedLine(bool NamesInLine)
		{
			int intIndex = 0;
			string strFieldName = "";
			string Line; 
			List<string> Values = new List<string>();
			try
			{
				sr = new StreamReader(strConnectionString, System.Text.Encoding.Default);
				// Only the first line is read; an empty file gives a null line and so no fields.
				Line = sr.ReadLine();
				Values = SplitDelimitedTextLine(Line, charDelimiter, charQuote);
				Fields.Clear();
				foreach (string val in Values)
				{
					TMField Field = new TMField();
					if (NamesInLine)
					{
						strFieldName = Values[intIndex]; 
					}
					else
					{
						strFieldName = "FIELD" + intIndex.ToString(); 
					}
					Field.Name = strFieldName;
					// Only Fields is filled; FieldArray and the field count stay as they were.
					Fields.Add(Field);
					intIndex += 1;
				}
				sr.Close(); sr.Dispose();
			}
			catch(Exception E)
			{
				ApplicationException AppException = new ApplicationException("Load Fields From File:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}

		/// <summary>
		/// Retrives the value of the field by field's name
		/// </summary>
		/// <param name="FieldName">The name of the field</param>
		/// <returns>Field's text</returns>
		public string RetriveFieldValueByName(string FieldName)
		{
			int intIndex = 0;
			string strOUT = "";
			bool boolFound = false;
			// Matching is exact and case-sensitive; the first match wins and an unknown name
			// returns "".
			while(!boolFound && intIndex < FieldArray.Length)
			{
				if (FieldArray[intIndex].Name == FieldName)
				{
					strOUT = FieldArray[intIndex].Text;
					boolFound = true;
				}
				intIndex ++;
			}
			return strOUT;
		}

		/// <summary>
		/// Quite often during processing we need to set the value of the field by its name
		/// </summary>
		/// <param name="FieldName">The name of the field</param>
		/// <param name="Value">The value</param>
		public void SetFieldValueByName(string FieldName, string Value)
		{
			int intIndex = 0;
			bool boolFound = false;
			while(!boolFound && intIndex < FieldArray.Length)
			{
				if (FieldArray[intIndex].Name == FieldName)
				{
					FieldArray[intIndex].Text = Value;
					boolFound = true;
				}
				intIndex++;
			}

		}
		#region TMConnection encryption methods 

		/// <summary>
		/// Encryption routine that is used in the process of encrypting each line in the
		/// method "Encrypt"
		/// </summary>
		/// <param name="INText">Text of the line</param>
		/// <returns>The encrypted string</returns>
		public string EncryptLine (string INText)
		{
			// Convert strings into byte arrays.
			// Let us assume that strings only contain ASCII codes.
			// If strings include Unicode characters, use Unicode, UTF7, or UTF8
			// encoding.
			byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(TMCCryptoInitVector);
			// Salt and IV are taken as ASCII bytes; the IV must come to 16 bytes, the Rijndael
			// default block size, or CreateEncryptor throws.
			byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(TMCCryptoSaltValue);
			// Convert our plaintext into a byte array.
			// Let us assume that plaintext contains UTF8-encoded characters.
			byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(INText);

			// First, we must create a password, from which the key will be derived.
			// This password will be generated from the specified passphrase and 
			// salt value. The password will be created using the specified hash 
			// algorithm. Password creation can be done in several iterations.
			PasswordDeriveBytes password = new PasswordDeriveBytes
											(TMCCryptoPassPhrase, 
											saltValueBytes, 
											TMCCryptoHashAlgorithm, 
											TMCCryptoPasswordIterations);

			// Use the password to generate pseudo-random bytes for the encryption
			// key. Specify the size of the key in bytes (instead of bits).
			byte[] keyBytes = password.GetBytes(TMCCryptoKeySize / 8);

			// Create uninitialized Rijndael encryption object.
			RijndaelManaged symmetricKey = new RijndaelManaged();

			// It is reasonable to set encryption mode to Cipher Block Chaining
			// (CBC). Use default options for other symmetric key parameters.
			symmetricKey.Mode = CipherMode.CBC;

			// Generate encryptor from the existing key bytes and initialization 
			// vector. Key size will be defined based on the number of the key 
			// bytes.
			ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes,initVectorBytes);

			// Define memory stream which will be used to hold encrypted data.
			MemoryStream memoryStream = new MemoryStream();

			// Define cryptographic stream (always use Write mode for encryption).
			CryptoStream cryptoStream = new CryptoStream(memoryStream, 
				encryptor,
				CryptoStreamMode.Write);
			// Start encrypting.
			cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
			// FlushFinalBlock adds PKCS7 padding, so the ciphertext is rounded up to whole 16-byte
			// blocks. Example: 20 bytes become 32, which is 44 Base64 characters.
			cryptoStream.FlushFinalBlock();

			// Convert encrypted data into a base64-encoded string.
			byte[] cipherTextBytes = memoryStream.ToArray();
			memoryStream.Close();
			cryptoStream.Close();
			string cipherText = Convert.ToBase64String(cipherTextBytes);
			return cipherText;
		}

		/// <summary>
		/// Decryption routine that is used in the process of decrypting each line in the
		/// method "Decrypt"
		/// </summary>
		/// <param name="INText">Text of the line</param>
		/// <returns>Decrypted string</returns>
		public string DecryptLine (string INText)
		{
			// Convert strings defining encryption key characteristics into byte
			// arrays. Let us assume that strings only contain ASCII codes.
			// If strings include Unicode characters, use Unicode, UTF7, or UTF8
			// encoding.
			byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(TMCCryptoInitVector);
 			// Salt bytes come from ASCII, so any non-ASCII character in the salt becomes '?' and
 			// the derived key changes without warning.
 			byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(TMCCryptoSaltValue);

			// Convert our ciphertext into a byte array.
			byte[] cipherTextBytes = Convert.FromBase64String(INText);

			// First, we must create a password, from which the key will be 
			// derived. This password will be generated from the specified 
			// passphrase and salt value. The password will be created using
			// the specified hash algorithm. Password creation can be done in
			// several iterations.
			PasswordDeriveBytes password = new PasswordDeriveBytes
											(TMCCryptoPassPhrase, 
											saltValueBytes, 
											TMCCryptoHashAlgorithm, 
											TMCCryptoPasswordIterations);

			// Use the password to generate pseudo-random bytes for the encryption
			// key. Specify the size of the key in bytes (instead of bits).
			byte[] keyBytes = password.GetBytes(TMCCryptoKeySize / 8);

			// Create uninitialized Rijndael encryption object.
			RijndaelManaged symmetricKey = new RijndaelManaged();

			// It is reasonable to set encryption mode to Cipher Block Chaining
			// (CBC). Use default options for other symmetric key parameters.
			symmetricKey.Mode = CipherMode.CBC;

			// Generate decryptor from the existing key bytes and initialization 
			// vector. Key size will be defined based on the number of the key 
			// bytes.
			ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes,initVectorBytes);

			// Define memory stream which will be used to hold encrypted data.
			MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

			// Define cryptographic stream (always use Read mode for decryption).
			CryptoStream cryptoStream = new CryptoStream(memoryStream, 
				decryptor,
				CryptoStreamMode.Read);

			// Since at this point we don't know what the size of decrypted data
			// will be, allocate the buffer long enough to hold ciphertext;
			// plaintext is never longer than ciphertext.
			byte[] plainTextBytes = new byte[cipherTextBytes.Length];

			// Start decrypting.
			int decryptedByteCount = cryptoStream.Read(plainTextBytes, 
													   0, 
													   plainTextBytes.Length);

			memoryStream.Close();
			cryptoStream.Close();

			string plainText = System.Text.Encoding.UTF8.GetString(plainTextBytes, 
				0, 
				decryptedByteCount);

			return plainText;
		}

		/// <summary>
		/// Encryption routine that encrypts the file and stores results into the same file
		/// </summary>
		public void Encrypt()
		{
			try
			{
				// The result is written to a temp file, then the original is deleted and the temp
				// file renamed in its place, so a failure before the delete leaves the original
				// untouched.
				string strFileName = TemporaryFileName(strConnectionString);
				sr = new StreamReader(strConnectionString, System.Text.Encoding.Default);
				// The temp file is opened for append, so a leftover .bak from an interrupted run
				// gets the new lines added to its end.
				stwr = new StreamWriter(strFileName, true, System.Text.Encoding.Default);
				line = sr.ReadLine();
				while (line != null)
				{
					stwr.WriteLine(EncryptLine(line));
					line = sr.ReadLine();
				}
				sr.Close(); stwr.Close();
				sr.Dispose(); stwr.Dispose();
				FileInfo fi1 = new FileInfo(strConnectionString);
				fi1.Delete();
				FileInfo fi2 = new FileInfo(strFileName);
				fi2.MoveTo(strConnectionString);
			}
			catch(Exception E)
			{
				if (sr != null) sr.Close();
				if (stwr != null) stwr.Close();
				ApplicationException AppException = new ApplicationException("Load Fields From File:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}

		/// <summary>
		/// Encryption routine that encrypts the specified file and stores results into the same file
		/// </summary>
		/// <param name="FileName">Name of the file</param>
		public void Encrypt(string FileName)
		{
			try
			{
				string strTemporaryFileName = TemporaryFileName(FileName);
				sr = new StreamReader(FileName, System.Text.Encoding.Default);
				stwr = new StreamWriter(strTemporaryFileName, true, System.Text.Encoding.Default);
				line = sr.ReadLine();
				while (line != null)
				{
					stwr.WriteLine(EncryptLine(line));
					line = sr.ReadLine();
				}
				sr.Close(); stwr.Close();
				sr.Dispose(); stwr.Dispose();
				FileInfo fi1 = new FileInfo(FileName);
				fi1.Delete();
				FileInfo fi2 = new FileInfo(strTemporaryFileName);
				fi2.MoveTo(FileName);
			}
			catch(Exception E)
			{
				if (sr != null) sr.Close();
				if (stwr != null) stwr.Close();
				ApplicationException AppException = new ApplicationException("Load Fields From File:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}
		/// <summary>
		/// Decryption routine that decrypts the file and stores results into the same file
		/// </summary>
		public void Decrypt()
		{
			try
			{
				string strFileName = TemporaryFileName(strConnectionString);
				sr = new StreamReader(strConnectionString, System.Text.Encoding.Default);
				stwr = new StreamWriter(strFileName, true, System.Text.Encoding.Default);
				line = sr.ReadLine();
				while (line != null)
				{
					stwr.WriteLine(DecryptLine(line));
					line = sr.ReadLine();
				}
				sr.Close(); stwr.Close();
				sr.Dispose(); stwr.Dispose();
				FileInfo fi1 = new FileInfo(strConnectionString);
				fi1.Delete();
				FileInfo fi2 = new FileInfo(strFileName);
				fi2.MoveTo(strConnectionString);
			}
			catch(Exception E)
			{
				if (sr != null) sr.Close();
				if (stwr != null) stwr.Close();
				ApplicationException AppException = new ApplicationException("Load Fields From File:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}
		/// <summary>
		/// Decryption routine that decrypts the specified file and stores results into the same file
		/// </summary>
		/// <param name="FileName">Name of the file</param>
		public void Decrypt(string FileName)
		{
			try
			{
				string strTemporaryFileName = TemporaryFileName(FileName);
				sr = new StreamReader(FileName, System.Text.Encoding.Default);
				stwr = new StreamWriter(strTemporaryFileName, true, System.Text.Encoding.Default);
				line = sr.ReadLine();
				while (line != null)
				{
					stwr.WriteLine(DecryptLine(line));
					line = sr.ReadLine();
				}
				sr.Close(); stwr.Close();
				sr.Dispose(); stwr.Dispose();
				FileInfo fi1 = new FileInfo(FileName);
				fi1.Delete();
				FileInfo fi2 = new FileInfo(strTemporaryFileName);
				fi2.MoveTo(FileName);
			}
			catch(Exception E)
			{
				if (sr != null) sr.Close();
				if (stwr != null) stwr.Close();
				ApplicationException AppException = new ApplicationException("Load Fields From File:" + E.Message);
				AppException.Source="System";
				throw AppException;
			}
		}
		/// <summary>
		/// Generate a name for the temporary file
		/// </summary>
		/// <param name="OriginalFileName">Original file name</param>
		/// <returns>Temprary file name</returns>
		private string TemporaryFileName(string OriginalFileName)
		{
			string strTempFileName = "";
			if (Path.GetFileName(OriginalFileName).IndexOf(".") > 0)
			{
				if (!OriginalFileName.ToUpper().EndsWith("BAK"))
				{
					// The extension after the file name's last dot is replaced, so the temp file
					// stays in the same folder. Example: "a.b.txt" gives "a.b.bak".
					strTempFileName = OriginalFileName.Substring(0,OriginalFileName.LastIndexOf(".")) + ".bak";
				}
				else
				{
					// A name already ending in BAK gets .ba1, so the temp name differs from the
					// source. Example: "data.bak" gives "data.ba1".
					strTempFileName = OriginalFileName.Substring(0,OriginalFileName.LastIndexOf(".")) + ".ba1";
				}
			}
			else
			{
				// A file name with no dot, or only a leading dot, simply has ".bak" appended.
				strTempFileName = OriginalFileName + ".bak";
			}
			return strTempFileName;
		}

		/// <summary>
		/// Creates the DDL for the SQL connection type.
		/// </summary>
		/// <returns>The String Builder containing DDL for SQL MS connection type.</returns>
		private StringBuilder CreateSQLDDL()
		{
			StringBuilder sbDDL = new StringBuilder();
			switch (Type.ToUpper())
			{
				case "MSSQL":
							// The name goes inside N'[...]', so ']' is doubled for the identifier
							// and '\'' for the string literal.
							sbDDL.Append("if exists (select * from dbo.sysobjects where id = object_id(N'[");
							sbDDL.Append(strTableName.Replace("]", "]]").Replace("'", "''"));
							sbDDL.Append("]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) ");
							sbDDL.Append("drop table [");
							sbDDL.Append(strTableName.Replace("]", "]]"));
							sbDDL.Append("]");
							sbDDL.Append("CREATE TABLE [" + strTableName.Replace("]", "]]") + "] (");
							for (int i = 0; i < FieldArray.Length; i++)
							{
								// Every column is nullable varchar of the field's Length, so a
								// field with Length 0 gives varchar(0).
								sbDDL.Append("[" + FieldArray[i].Name.Replace("]", "]]") + "] [varchar] (" + FieldArray[i].Length.ToString() + ") null");
								if (i != FieldArray.Length - 1)
								{
									sbDDL.Append(",");
								}
							}
							sbDDL.Append(")\n");
					break;
			}
			return sbDDL;
		}

		#endregion		

		#endregion 
	}
}
