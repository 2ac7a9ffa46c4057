using System;
using System.Collections.Generic;

namespace NorreLix
{
   /// <summary>
   /// Describes the TMQL execution features.
   /// </summary>
   /// <remarks>
   /// This class manages the TMQL Execution. 
   /// The main method in this class is Execute(). 
   /// It takes in the name of the TMQLParser object that has been parsed via the TMQLParser.ParseQuery method. 
   /// It also takes in two proeprties, CreateCodeI and CodePath, which decide if source code for any functions or where clauses are to be generated, and where it should be saved.
   /// Generated code is compiled into an assembly file with the C# code provider.
   /// The Execute method parses the TMQLParser object and runs the respective Execute...() method. 
   /// <para>
   /// MEHTODS: ExecuteSelect(), ExecuteDelete(), ExecuteUpdate(), ExecuteInsert and ExecuteTMJoin()
   /// </para>
   /// The ExecuteSelect() method returns a System.Data.DataTable with the results of the Select expression. 
   /// All other methods (delete, update, insert and tmjoin) update the input files.
   /// The TMQLParser object contains references to the input and/or output files that are used. 
   /// When input and output references are the same, the output is written out to a temporary file, 
   /// then the original file is deleted, and the output file is renamed with the name of the original file. 
   /// This makes the execute capable to update any non-locked file in the system.
   /// </remarks>
   /// <code>
   /// using System;
   /// using System.Windows.Forms;
   /// using NorreLix;
   /// namespace SampleApp
   /// {
   ///       static class programMain
   ///       {
   ///       /// &lt;summary>
   ///               /// The main entry point for the application.
   ///               /// &lt;/summary>
   ///               [STAThread]
   ///        static void main(string[] args)
   ///              {
   ///              TMQLParser tmqlStatement = new TMQLParser();
   ///              // Parse the query and analyse for file structure information.
   ///              tmqlStatement.ParseQuery("SELECT * from \"c:\\temp\\input.dat\" where 1 = 1");
   ///              TMQLExecute tmqlExecute = new TMQLExecute();
   ///                     // Execute the query and get the results in a Data Table
   ///              tmqlExecute.Execute(tmqlStatement, false, "");
   ///                     // use tmqlExecute.ResultTable; to get the results.
   ///              }
   ///       }
   /// 
   /// </code>
   public class TMQLExecute
   {
   

      int intFunctionIndex = 0;
      int intWhereIndex = 0;
      bool boolGenerateCode = false;
      string strDLLFolderPath = "";
      string strWhereClauseCode = "";
      string strFunctionsCode = "";
      string strExtWhereClauseCode = "";
      string strExtFunctionsCode = "";
      System.Data.DataRow myRow;
      System.Data.DataTable dtResultTable = new System.Data.DataTable();
      System.Data.DataRow Row;
      TMExecuteStatistics tmeStatistics = new TMExecuteStatistics();
      TMQLParser TMQLStatement = new TMQLParser();
      TMQLParser TMQLStatementExt = new TMQLParser();
      System.Reflection.Assembly FunctionsAssembly;
      object FunctionsInstance;
      System.Reflection.MethodInfo FunctionsMethod;
      System.Reflection.Assembly WhereClauseAssembly;
      object WhereClauseInstance;
      System.Reflection.MethodInfo WhereClauseMethod;

      #region "Partial Read Properties"

        bool boolPartialRead = false;
      int intPartialReadCount = 0;
      int intPartialReadOffset = 0;
      bool boolPartialReadContinue = true;

      /// <summary>
      /// Sets the number of records to read from the file. For large files, only reads that number of lines to make it faster.
      /// </summary>
      [System.ComponentModel.Description("Partial Read Count")]
      [System.ComponentModel.Category("Appearance")]
      public int PartialReadCount
      {
         get { return intPartialReadCount; }
         set
         {
            intPartialReadCount = value;
            if (intPartialReadCount < 0)
               intPartialReadCount = 0;
            boolPartialRead = intPartialReadCount > 0;
         }
      }
      /// <summary>
      /// Sets the line(record) number in the file to start reading. For large files, ony gets that number of matching records to make it faster.
      /// </summary>
      [System.ComponentModel.Description("Partial Read Offset")]
      [System.ComponentModel.Category("Appearance")]
      public int PartialReadOffset
      {
         get { return intPartialReadOffset; }
         set { intPartialReadOffset = value; }
      }
      /// <summary>
      /// Assumes sequential matching records when partial read is ON
      /// </summary>
      [System.ComponentModel.Description("Partial Read Continue")]
      [System.ComponentModel.Category("Appearance")]
      public bool PartialReadContinue
      {
         get { return boolPartialReadContinue; }
         set { boolPartialReadContinue = value; }
      }

      #endregion
      
      ///<summary>
      /// Overrides the default path where the temporary, compiled assemblies for the where clause and functions code is stored. 
      /// If this property is set to an invalid path, all select,update,insert and delete queries that have where clauses or functions in them will fail.
      /// When the path is empty, the assemblies are written to the current working directory.
      /// </summary>
      [System.ComponentModel.Category("Appearance")]
      [System.ComponentModel.Description("TMQL Execute Path")]
      public string DLLFolderPath
      {
         get { return strDLLFolderPath; }
         set
         {
            strDLLFolderPath = value.Trim();
            if (strDLLFolderPath.Length > 0 && !strDLLFolderPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
               strDLLFolderPath = value.Trim() + System.IO.Path.DirectorySeparatorChar;
            }
         }
      }

      /// <summary>
      /// returns the file name (of the compiled assembly) where the source code for the where clause of the last TMQLParser's Execut() method is stored .
      /// This is valid only if the CodePath for the Execute method is set and CreateCode is set to true.
      /// </summary>
      /// <example> 
      /// <code>// shows the generated where clause in an input box
      /// Console.WriteLine(tmqlExecute.WhereClauseCode);
      /// </code>
      /// </example>
      [System.ComponentModel.Category("Appearance")]
      [System.ComponentModel.Description("TMQL Where Clause Code")]
      public string WhereClauseCode
      {
         get { return strWhereClauseCode; }
         set { strWhereClauseCode = value; }
      }
      /// <summary>
      /// returns the file name (of the compiled assembly) where the source code for the functions of the last TMQLParser's Execut() method is stored .
      /// This is valid only if the CodePath for the Execute method is set and CreateCode is set to true.
      /// </summary>
      /// <example> 
      /// <code>// shows the generated functions code in an input box
      /// Console.WriteLine(tmqlExecute.FunctionsCode);
      /// </code>
      /// </example>
      [System.ComponentModel.Description("TMQL Functions Code")]
      [System.ComponentModel.Category("Appearance")]
      public string FunctionsCode
      {
         get { return strFunctionsCode; }
         set { strFunctionsCode = value; }
      }

      /// <summary>
      /// returns the file name (of the compiled assembly) where the source code for the where clause of the last extended TMQLParser's Execut() method is stored .
      /// This is valid only if the CodePath for the Execute method is set and CreateCode is set to true.
      /// </summary>
      /// <example> 
      /// <code>// shows the generated where clause in an input box
      /// Console.WriteLine(tmqlExecute.WhereClauseCodeExt);
      /// </code>
      /// </example>
      [System.ComponentModel.Description("TMQL Extended Where Clause Code")]
      [System.ComponentModel.Category("Appearance")]
      public string WhereClauseCodeExt
      {
         get { return strExtWhereClauseCode; }
         set { strExtWhereClauseCode = value; }
      }
      /// <summary>
      /// returns the file name (of the compiled assembly) where the source code for the functions of the last extended TMQLParser's Execut() method is stored .
      /// This is valid only if the CodePath for the Execute method is set and CreateCode is set to true.
      /// </summary>
      /// <example> 
      /// <code>// shows the generated functions code in an input box
      /// Console.WriteLine(tmqlExecute.FunctionsCodeExt);
      /// </code>
      /// </example>
      [System.ComponentModel.Description("TMQL Extended Functions Code")]
      [System.ComponentModel.Category("Appearance")]
      public string FunctionsCodeExt
      {
         get { return strExtFunctionsCode; }
         set { strExtFunctionsCode = value; }
      }
      /// <summary>
      /// returns the current index (suffix to the assembly for the function code generated) for combining TMQL functions in TMQL statements
      /// Note: do not change the index or set it, unlss you really know what you are doing.
      /// </summary>
      [System.ComponentModel.Category("Appearance")]
      [System.ComponentModel.Description("TMQL Function Index")]
      public int FunctionIndex
      {
         get { return intFunctionIndex; }
         set { intFunctionIndex = value; }
      }
      /// <summary>
      /// returns the current index (suffix to the assembly for the where clause code generated) for combining TMQL AND, OR within where clauses
      /// Note: do not change the index or set it, unlss you really know what you are doing.
      /// </summary>
      [System.ComponentModel.Description("TMQL Where Clause Index")]
      [System.ComponentModel.Category("Appearance")]
      public int WhereIndex
      {
         get { return intWhereIndex; }
         set { intWhereIndex = value; }
      }
      /// <summary>
      /// returns true when code generation is specified for the last TMQL execution. 
      /// Setting it to true will generate and save source code into the path specified ny the Execute method.  
      /// The TMQL execution will be more optimized and will allow combining of two or more where clauses to be done at a faster speed.
      /// </summary>
      [System.ComponentModel.Description("TMQL Where Clause Index")]
      [System.ComponentModel.Category("Appearance")]
      public bool GenerateCode
      {
         get { return boolGenerateCode; }
         set { boolGenerateCode = value; }
      }
      /// <summary>
      /// <para>
      /// Even though the Execute method has a return type of void, the statistics of the execute become the master output. 
      /// The rows selected by a SELECT statement are returned in this table.
      /// </para>
      /// </summary>
      [System.ComponentModel.Category("Appearance")]
      [System.ComponentModel.Description("Execution results")]
      public System.Data.DataTable  ResultTable
      {
         get { return dtResultTable; }
         set { dtResultTable = value; }
      }
      /// <summary>
      /// Returns an object of type TMExecuteStatistics{see> which contains the start time, end time, total lines scanned, total lines processed, total lines with errors and total bytes read for the processed file.
      /// This call can be used for auditing, statistical analysis and information purposes after every TMQL execution.
      /// </summary>
      [System.ComponentModel.Description("Execution results")]
      [System.ComponentModel.Category("Appearance")]
      public TMExecuteStatistics Statistics
      {
         get {return tmeStatistics; }
      }
      /// <summary>
      /// This is the main method of the TMQLExecute. 
      /// First setup the TMQLExecute object,then prepare to call Execute using the TMQLParser object that has already been parsed with the TMQLParser.ParseQuery(); . 
      /// </summary>
      /// <param name="INStatement">
      /// A TMQLParser object that has already been parsed to have all its properties set. <see cref="TMQLParser.ParseQuery"/>
      /// </param>
      /// <param name="CreateCode">
      /// A boolean that specifies if the methods should generate source code for the functions and where clauses in the TMQL statement. 
      /// This enables a much faster execution and helps TMQLExecute combine similar statements, due to compiled assemblies.
      /// </param>
      /// <param name="CodePath">
      /// A string representing the path where the code should be generated. 
      /// If you have previledge to write to the current working directory, then just leave the CodePath setting empty.
      /// Else, please select a valid writable path where this code should be generated.
      /// </param>
      /// <example>
      /// <code>
      /// //create a temporary TMQL
      /// System.Text.StringBuilder sb = new System.Text.StringBuilder();
      /// sb.Length = 0;
      /// sb.Append("Select [3,21,\"FIRSTCHEQUE\"][24,29,\"SECONDCHEQUE\"][51,57,\"SERIAL\"][83,4,\"BATCHNUMBER\"]");
      /// sb.Append(" FROM \"" + CONNECTIONSTRING + "\" Where [24,29] > 0 AND ORDER BY [3,21] ASC");
      /// // Parse the TMQL statement
      /// TMQLParser tmqlStatement = new TMQLParser();
      /// tmqlStatement.ParseQuery(sb.ToString().Trim());
      /// // create a TMQLExecute instance
      /// TMQLExecute tmqlExecute = new TMQLExecute();
      /// // set C# code generation to true and use default path
      /// tmqlExecute.GenerateCode = true;
      /// tmqlExecute.DLLFolderPath = "";
      /// // run the TMQL
      /// tmqlExecute.Execute(tmqlStatement, tmqlExecute.GenerateCode, tmqlExecute.DLLFolderPath);
      /// MessageBox.Show(tmqlExecute.WhereClauseCode);
      /// // process result
      /// DataRow dr;
      /// for(int i=1;i&lt;tmqlExecute.ResultTable.Rows.Count;i++)
      /// {
      ///   dr = tmqlExecute.ResultTable.Rows[i];
      ///   MessageBox.Show(dr[0].ToString());
      /// }
      /// // statistics
      /// TMExecuteStatistics ts = tmqlExecute.Statistics;
      /// MessageBox.Show("Executed:"+ts.EndTime.Subtract(ts.StartTime).ToString());
      /// </code>
      /// </example>
      public void Execute(TMQLParser INStatement,bool CreateCode, string CodePath)
      {
         
         try
         {
            boolGenerateCode = CreateCode;
            DLLFolderPath = CodePath;
            tmeStatistics.ListOfCounters = new List<int[]>();
            tmeStatistics.LinesProcessed = 0;
            INStatement.Connection.TempPath = strDLLFolderPath;
            if (INStatement.CommandParsed.IsExtended)
            {
               TMQLStatementExt = INStatement;
               TMQLStatement.ParseQuery(INStatement.CommandParsed.Value.Trim());
            }
            else
            {
               TMQLStatement = INStatement;
            }
            //prepare where and function code if needed
            if (TMQLStatement.CommandParsed.WhereExists)
            {
               PrepareWhereClause(TMQLStatement,false);
            }
            if (TMQLStatement.CommandParsed.FunctionExists)
            {
               PrepareFunctions(TMQLStatement,false);
            }
            switch (INStatement.CommandParsed.Command)
            {
               case("SELECT"): 
                  ExecuteSelect();
                  break;
               case("DELETE"):
                  ExecuteDelete();
                  break;
               case("UPDATE"):
                  ExecuteUpdate();
                  break;
               case("INSERT"):
                  ExecuteInsert(INStatement.CommandParsed.IsExtended);
                  break;
               case("TMJOIN"):
                  ExecuteTMJoin();
                  break;
            }
         }
         catch (System.Exception ex)
         {
            System.ApplicationException AEX = new System.ApplicationException("TM Execute Error:" + ex.Message);
            AEX.Source = "TMSQLExecute";
            throw AEX;
         }
      }

      private void ExecuteDelete()
      {
         System.IO.StreamWriter sw;
         try
         {
            bool exists = System.IO.File.Exists(TMQLStatement.Connection.ConnectionString);
            if (!exists)
               return;
            string TMPOutputPath = TemporaryFileName(TMQLStatement.Connection.ConnectionString);
            sw = new System.IO.StreamWriter(TMPOutputPath, false, System.Text.Encoding.Default);
            tmeStatistics.StartTime = DateTime.Now;
            TMQLStatement.Connection.Open(true);
            tmeStatistics.TotalBytes = TMQLStatement.Connection.TotalSizeInBytes;
            tmeStatistics.LinesScanned = 0;
            tmeStatistics.LinesInvalid = 0;
            TMQLStatement.Connection.ReadNextLineParsed();
            while (!TMQLStatement.Connection.EOF)
            {
               tmeStatistics.ProcessedBytes = TMQLStatement.Connection.BytesProcessed;
               if (TMQLStatement.Connection.ParsedLengthError)
               {
                  tmeStatistics.LinesInvalid++;
                  TMQLStatement.Connection.ReadNextLineParsed();
               }
               else
               {
                  if (tmeStatistics.LinesProcessed >= TMQLStatement.CommandParsed.TotalLines && TMQLStatement.CommandParsed.TotalLines > 0)
                  {
                     sw.WriteLine(TMQLStatement.Connection.InputLine);
                     TMQLStatement.Connection.ReadNextLineParsed();
                  }
                  else
                  {
                     tmeStatistics.LinesScanned++;
                     if (TMQLStatement.CommandParsed.FromLine > 0 && tmeStatistics.LinesScanned < TMQLStatement.CommandParsed.FromLine)
                     {
                        sw.WriteLine(TMQLStatement.Connection.InputLine);
                        TMQLStatement.Connection.ReadNextLineParsed();
                     }
                     else
                     {
                        if (!ExecuteWhere() && TMQLStatement.CommandParsed.WhereExists)
                        {
                           sw.WriteLine(TMQLStatement.Connection.InputLine);
                        }
                        else
                        {
                           tmeStatistics.LinesProcessed++;
                        }
                        TMQLStatement.Connection.ReadNextLineParsed();
                     }
                  }
               }
            }
            sw.Close();
            sw.Dispose();
            TMQLStatement.Connection.Close();
            System.IO.FileInfo fInfo = new System.IO.FileInfo(TMQLStatement.Connection.ConnectionString);
            fInfo.Delete();
            System.IO.FileInfo fInfoTemp = new System.IO.FileInfo(TMPOutputPath);
            fInfoTemp.MoveTo(TMQLStatement.Connection.ConnectionString);
            tmeStatistics.EndTime = DateTime.Now;
         }
         catch (System.Exception ex)
         {
            System.ApplicationException AEX = new System.ApplicationException("-DELETE:" + ex.Message);
            AEX.Source = "TMSQLExecute";
            throw AEX;
         }
      }

      private void ExecuteTMJoin()
      {
         try
         {
            string TMPOutputPath = TemporaryFileName(TMQLStatement.Connection.ConnectionString);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(TMPOutputPath, false, System.Text.Encoding.Default);
            tmeStatistics.StartTime = DateTime.Now;
            System.Text.StringBuilder sbTemp = new System.Text.StringBuilder();
            bool pending = false;
            TMQLStatement.Connection.Open(true);
            tmeStatistics.TotalBytes = TMQLStatement.Connection.TotalSizeInBytes;
            tmeStatistics.LinesScanned = 0;
            tmeStatistics.LinesInvalid = 0;
            TMQLStatement.Connection.ReadNextLineParsed();
            while (!TMQLStatement.Connection.EOF)
            {
               tmeStatistics.ProcessedBytes = TMQLStatement.Connection.BytesProcessed;
               if (TMQLStatement.Connection.ParsedLengthError)
               {
                  tmeStatistics.LinesInvalid++;
                  TMQLStatement.Connection.ReadNextLineParsed();
               }
               else
               {
                  if (tmeStatistics.LinesProcessed >= TMQLStatement.CommandParsed.TotalLines && TMQLStatement.CommandParsed.TotalLines > 0)
                  {
                     if (pending)
                     {
                        sw.WriteLine(sbTemp);
                        pending = false;
                     }
                     sw.WriteLine(TMQLStatement.Connection.InputLine);
                     TMQLStatement.Connection.ReadNextLineParsed();
                  }
                  else
                  {
                     tmeStatistics.LinesScanned++;
                     if (TMQLStatement.CommandParsed.FromLine > 0 && tmeStatistics.LinesScanned < TMQLStatement.CommandParsed.FromLine)
                     {
                        sw.WriteLine(TMQLStatement.Connection.InputLine);
                        TMQLStatement.Connection.ReadNextLineParsed();
                     }
                     else
                     {
                        if (pending)
                        {
                           if (TMQLStatement.Connection.InputLine.StartsWith(TMQLStatement.CommandParsed.Parameters.Trim()) 
                              || TMQLStatement.Connection.InputLine.Contains(TMQLStatement.CommandParsed.Parameters.Trim()))
                           {
                              sw.WriteLine(sbTemp);
                              sbTemp.Length = 0;
                              sbTemp.Append(TMQLStatement.Connection.InputLine.Trim());
                           }
                           else
                           {
                              sbTemp.Append(TMQLStatement.Connection.InputLine.Trim());
                           }
                           tmeStatistics.LinesProcessed++;
                        }
                        else
                        {
                           if (TMQLStatement.Connection.InputLine.StartsWith(TMQLStatement.CommandParsed.Parameters.Trim())
                              || TMQLStatement.Connection.InputLine.Contains(TMQLStatement.CommandParsed.Parameters.Trim()))
                           {
                              sbTemp.Length = 0;
                              sbTemp.Append(TMQLStatement.Connection.InputLine.Trim());
                              pending = true;
                              tmeStatistics.LinesProcessed++;
                           }
                        }
                        TMQLStatement.Connection.ReadNextLineParsed();
                     }
                  }
               }
            }
            //the last joined record is still pending at the end of the file
            if (pending)
               sw.WriteLine(sbTemp);
            sw.Close();
            sw.Dispose();
            TMQLStatement.Connection.Close();
            System.IO.FileInfo fInfo = new System.IO.FileInfo(TMQLStatement.Connection.ConnectionString);
            fInfo.Delete();
            System.IO.FileInfo fInfoTemp = new System.IO.FileInfo(TMPOutputPath);
            fInfoTemp.MoveTo(TMQLStatement.Connection.ConnectionString);
            tmeStatistics.EndTime = DateTime.Now;

         }
         catch (System.Exception ex)
         {
            System.ApplicationException AEX = new System.ApplicationException("-TMJOIN:" + ex.Message);
            AEX.Source = "TMSQLExecute";
            throw AEX;
         }
      }

      private void ExecuteSelectOLD()
      {
         int cindex = 0;
         System.Data.DataColumn[] dcColumn;
         string fieldname = "";
         try
         {
            cindex = 0;
            tmeStatistics.StartTime = DateTime.Now;
            dcColumn = new System.Data.DataColumn[TMQLStatement.Output.Count];
            foreach (TMOutput to in TMQLStatement.Output)
            {
               dcColumn[cindex] = new System.Data.DataColumn();
               dcColumn[cindex].DataType = System.Type.GetType("System.String");
               dcColumn[cindex].ReadOnly = false;
               if (to.INFieldName.Trim().Length > 0)
                  dcColumn[cindex].ColumnName = to.INFieldName;
               else
                  dcColumn[cindex].ColumnName = "FIELD" + cindex.ToString();
               dtResultTable.Columns.Add(dcColumn[cindex]);
               cindex++;
            }
            TMQLStatement.Connection.Open(true);
            tmeStatistics.TotalBytes = TMQLStatement.Connection.TotalSizeInBytes;
            fieldname = "";
            tmeStatistics.LinesScanned = 0;
            tmeStatistics.LinesInvalid = 0;
            TMQLStatement.Connection.ReadNextLineParsed();
            while (!TMQLStatement.Connection.EOF)
            {
               tmeStatistics.ProcessedBytes = TMQLStatement.Connection.BytesProcessed;
               if (TMQLStatement.Connection.ParsedLengthError)
               {
                  tmeStatistics.LinesInvalid++;
                  TMQLStatement.Connection.ReadNextLineParsed();
               }
               else
               {
                  if (tmeStatistics.LinesProcessed >= TMQLStatement.CommandParsed.TotalLines && TMQLStatement.CommandParsed.TotalLines > 0)
                     break;
                  tmeStatistics.LinesScanned++;
                  if (TMQLStatement.CommandParsed.FromLine > 0 && tmeStatistics.LinesScanned < TMQLStatement.CommandParsed.FromLine)
                  {
                     TMQLStatement.Connection.ReadNextLineParsed();
                  }
                  else
                  {
                     //here is the where code call
                     if (ExecuteWhere())
                     {
                        //we have a processed line
                        tmeStatistics.LinesProcessed++;
                        cindex = 0;
                        myRow = dtResultTable.NewRow();
                        foreach (TMOutput to in TMQLStatement.Output)
                        {
                           if (to.INFieldName.Trim().Length > 0)
                              fieldname = to.INFieldName;
                           else
                              fieldname = "FIELD" + cindex.ToString();
                           if (to.Constant)
                              myRow[fieldname] = to.Text;
                           else
                              if (to.INFieldFunction.Trim() == "")
                                 myRow[fieldname] = TMQLStatement.Connection.FieldArray[to.INFieldInd].Text;
                              else
                              {
                                 myRow[fieldname] = ExecuteFunction(to.Index);
                              }
                           cindex++;
                        }
                        if (!boolPartialRead)
                        {
                           dtResultTable.Rows.Add(myRow);
                        }
                        else 
                        {
                           if (intPartialReadOffset > 0)
                           {
                              if ((intPartialReadOffset <= tmeStatistics.LinesProcessed) && (intPartialReadCount + intPartialReadOffset >= tmeStatistics.LinesProcessed))
                              {
                                 dtResultTable.Rows.Add(myRow);
                              }
                              else if (intPartialReadCount + intPartialReadOffset < tmeStatistics.LinesProcessed && !boolPartialReadContinue)
                              {
                                 break;
                              }
                           }
                           else
                           {
                              if (intPartialReadCount >= tmeStatistics.LinesProcessed)
                              {
                                 dtResultTable.Rows.Add(myRow);
                              }
                              else if (!boolPartialReadContinue)
                              {
                                 break;
                              }
                           }
                        }
                     }
                     TMQLStatement.Connection.ReadNextLineParsed();
                  }
               }
            }
            TMQLStatement.Connection.Close();
            tmeStatistics.EndTime = DateTime.Now;
         }
         catch (System.Exception ex)
         {
            System.ApplicationException AEX = new System.ApplicationException("-SELECT:" + ex.Message);
            AEX.Source = "TMSQLExecute";
            throw AEX;
         }
      }

      private void ExecuteSelect()
      {
         int cindex;
         System.Data.DataColumn[] dcColumn;
         List<string> rowText;
         try
         {
            cindex = 0;
            tmeStatistics.StartTime = DateTime.Now;
            dtResultTable = new System.Data.DataTable();
            dcColumn = new System.Data.DataColumn[TMQLStatement.Output.Count];
            foreach (TMOutput to in TMQLStatement.Output)
            {
               dcColumn[cindex] = new System.Data.DataColumn();
               dcColumn[cindex].DataType = System.Type.GetType("System.String");
               dcColumn[cindex].ReadOnly = false;
               if (to.INFieldName.Trim().Length > 0)
                  dcColumn[cindex].ColumnName = to.INFieldName;
               else
                  dcColumn[cindex].ColumnName = "FIELD" + cindex.ToString();
               dtResultTable.Columns.Add(dcColumn[cindex]);
               cindex++;
            }
            TMQLStatement.Connection.Open(true);
            tmeStatistics.TotalBytes = TMQLStatement.Connection.TotalSizeInBytes;
            tmeStatistics.LinesScanned = 0;
            tmeStatistics.LinesInvalid = 0;
            rowText = new List<string>();
            TMQLStatement.Connection.ReadNextLineParsed();
            while (!TMQLStatement.Connection.EOF)
            {
               tmeStatistics.ProcessedBytes = TMQLStatement.Connection.BytesProcessed;
               if (TMQLStatement.Connection.ParsedLengthError)
               {
                  tmeStatistics.LinesInvalid++;
                  TMQLStatement.Connection.ReadNextLineParsed();
               }
               else
               {
                  if (tmeStatistics.LinesProcessed >= TMQLStatement.CommandParsed.TotalLines && TMQLStatement.CommandParsed.TotalLines > 0)
                     break;
                  tmeStatistics.LinesScanned++;
                  if (TMQLStatement.CommandParsed.FromLine > 0 && tmeStatistics.LinesScanned < TMQLStatement.CommandParsed.FromLine)
                  {
                     TMQLStatement.Connection.ReadNextLineParsed();
                  }
                  else
                  {
                     //here is the where code call
                     if (ExecuteWhere())
                     {
                        //we have a processed line
                        tmeStatistics.LinesProcessed++;
                        cindex = 0;
                        rowText.Clear();
                        foreach (TMOutput to in TMQLStatement.Output)
                        {
                           if (to.Constant)
                              rowText.Add(to.Text);
                           else
                              if (to.INFieldFunction.Trim() == "")
                                 rowText.Add(TMQLStatement.Connection.FieldArray[to.INFieldInd].Text);
                              else
                              {
                                 rowText.Add( ExecuteFunction(to.Index));
                              }
                           cindex++;
                        }
                        if (!boolPartialRead)
                        {
                           myRow = dtResultTable.NewRow();
                           cindex = 0;
                           for (; cindex < rowText.Count; cindex++)
                           {
                              myRow[cindex] = rowText[cindex];
                           }
                           dtResultTable.Rows.Add(myRow);
                           myRow.AcceptChanges();

                        }
                        else 
                        {
                           if (intPartialReadOffset > 0)
                           {
                              if ((intPartialReadOffset <= tmeStatistics.LinesProcessed) && (intPartialReadCount + intPartialReadOffset > tmeStatistics.LinesProcessed))
                              {
                                 myRow = dtResultTable.NewRow();
                                 cindex = 0;
                                 for (; cindex < rowText.Count; cindex++)
                                 {
                                    myRow[cindex] = rowText[cindex];
                                 }
                                 dtResultTable.Rows.Add(myRow);
                                 myRow.AcceptChanges();
                              }                           
                              else if (intPartialReadCount + intPartialReadOffset <= tmeStatistics.LinesProcessed && !boolPartialReadContinue)
                              {
                                 break;
                              }
                           }
                           else
                           {
                              if (intPartialReadCount >= tmeStatistics.LinesProcessed)
                              {
                                 myRow = dtResultTable.NewRow();
                                 cindex = 0;
                                 for (; cindex < rowText.Count; cindex++)
                                 {
                                    myRow[cindex] = rowText[cindex];
                                 }
                                 dtResultTable.Rows.Add(myRow);
                                 myRow.AcceptChanges();
                              }
                              else if (!boolPartialReadContinue)
                              {
                                 break;
                              }
                           }
                        }

                     }
                     TMQLStatement.Connection.ReadNextLineParsed();
                  }
               }
            }
            TMQLStatement.Connection.Close();
            dtResultTable.AcceptChanges();
            if (!string.IsNullOrEmpty(TMQLStatement.CommandParsed.SortBy))
            {
               dtResultTable.DefaultView.Sort = TMQLStatement.CommandParsed.SortBy;
               dtResultTable = dtResultTable.DefaultView.ToTable();
            }
            tmeStatistics.EndTime = DateTime.Now;
         }
         catch (System.Exception ex)
         {
            System.ApplicationException AEX = new System.ApplicationException("-SELECT:" + ex.Message);
            AEX.Source = "TMSQLExecute";
            throw AEX;
         }
      }

      private void ExecuteUpdate()
      {
         try
         {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Length = 0;
            string TMPOutputPath =  TemporaryFileName (TMQLStatement.Connection.ConnectionString);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(TMPOutputPath,false,System.Text.Encoding.Default);
            tmeStatistics.StartTime = DateTime.Now;
            TMQLStatement.Connection.Open(true);
            tmeStatistics.TotalBytes = TMQLStatement.Connection.TotalSizeInBytes;
            tmeStatistics.LinesScanned = 0;
            tmeStatistics.LinesInvalid = 0;
            TMQLStatement.Connection.ReadNextLineParsed();
            while (!TMQLStatement.Connection.EOF)
            {
               tmeStatistics.ProcessedBytes = TMQLStatement.Connection.BytesProcessed;
               if (TMQLStatement.Connection.ParsedLengthError)
               {
                  tmeStatistics.LinesInvalid++;
                  TMQLStatement.Connection.ReadNextLineParsed();
               }
               else
               {
                  if (tmeStatistics.LinesProcessed >= TMQLStatement.CommandParsed.TotalLines && TMQLStatement.CommandParsed.TotalLines > 0)
                  {
                     sw.WriteLine(TMQLStatement.Connection.InputLine);
                     TMQLStatement.Connection.ReadNextLineParsed();
                  }
                  else
                  {
                     tmeStatistics.LinesScanned++;
                     if (TMQLStatement.CommandParsed.FromLine > 0 && tmeStatistics.LinesScanned < TMQLStatement.CommandParsed.FromLine)
                     {
                        sw.WriteLine(TMQLStatement.Connection.InputLine);
                        TMQLStatement.Connection.ReadNextLineParsed();
                     }
                     else
                     {
                        if (ExecuteWhere())
                        {
                           tmeStatistics.LinesProcessed++;
                           foreach (TMOutput to in TMQLStatement.Output)
                           {
                              sb.Length = 0;
                              if (to.Constant)
                                 sb.Append(to.Text);
                              else
                                 if (to.INFieldFunction.Trim() == "")
                                    sb.Append(TMQLStatement.Connection.FieldArray[to.INFieldInd].Text);
                                 else
                                    sb.Append(ExecuteFunction(to.Index));
                              TMQLStatement.Connection.FieldArray[to.OutFieldInd].Text = sb.ToString();
                           }
                           sw.WriteLine(TMQLStatement.Connection.AllFieldsText());
                        }
                        else
                        {
                           sw.WriteLine(TMQLStatement.Connection.InputLine);
                        }

                        TMQLStatement.Connection.ReadNextLineParsed();
                     }
                  }
               }
            }
            sw.Close();
            sw.Dispose();
            TMQLStatement.Connection.Close();
            System.IO.FileInfo fInfo = new System.IO.FileInfo(TMQLStatement.Connection.ConnectionString);
            fInfo.Delete();
            System.IO.FileInfo fInfoTemp = new System.IO.FileInfo(TMPOutputPath);
            fInfoTemp.MoveTo(TMQLStatement.Connection.ConnectionString);
            tmeStatistics.EndTime = DateTime.Now;
         }
         catch (System.Exception ex)
         {
            System.ApplicationException AEX = new System.ApplicationException("-UPDATE:" + ex.Message);
            AEX.Source = "TMSQLExecute";
            throw AEX;
         }
      }

      private void ExecuteInsert(bool IsExtended)
      {
         int cindex = 0;
         int[] _inMemorySource;

         try
         {
            if (!IsExtended)
            {
               TMQLStatement.Connection.Open(false);
               foreach (TMOutput to in TMQLStatement.Output)
               {
                  TMQLStatement.Connection.FieldArray[to.Index].Text = to.Text;
               }
               TMQLStatement.Connection.WriteLineParsed();
               tmeStatistics.LinesProcessed++;
               TMQLStatement.Connection.Close();
            }
            else
            {
               TMQLStatement.Connection.TMCCryptoEnable = TMQLStatementExt.Connection.TMCCryptoEnable;
               TMQLStatement.Connection.TMCCryptoIgnoreRead = TMQLStatementExt.Connection.TMCCryptoIgnoreRead;
               TMQLStatement.Connection.TMCCryptoIgnoreWrite = TMQLStatementExt.Connection.TMCCryptoIgnoreWrite;
               TMQLStatement.Connection.TMCCryptoHashAlgorithm = TMQLStatementExt.Connection.TMCCryptoHashAlgorithm;
               TMQLStatement.Connection.TMCCryptoInitVector = TMQLStatementExt.Connection.TMCCryptoInitVector;
               TMQLStatement.Connection.TMCCryptoKeySize = TMQLStatementExt.Connection.TMCCryptoKeySize;
               TMQLStatement.Connection.TMCCryptoPassPhrase = TMQLStatementExt.Connection.TMCCryptoPassPhrase;
               TMQLStatement.Connection.TMCCryptoPasswordIterations = TMQLStatementExt.Connection.TMCCryptoPasswordIterations;
               TMQLStatement.Connection.TMCCryptoSaltValue = TMQLStatementExt.Connection.TMCCryptoSaltValue;
               TMQLStatement.Connection.TempPath = TMQLStatementExt.Connection.TempPath;
               cindex = 0;
               tmeStatistics.StartTime = DateTime.Now;
               TMQLStatement.Connection.Open(true);
               tmeStatistics.TotalBytes = TMQLStatement.Connection.TotalSizeInBytes;
               TMQLStatementExt.Connection.Open(false);
               tmeStatistics.LinesScanned = 0;
               tmeStatistics.LinesInvalid = 0;
               TMQLStatement.Connection.ReadNextLineParsed();
               while (!TMQLStatement.Connection.EOF)
               {
                  tmeStatistics.ProcessedBytes = TMQLStatement.Connection.BytesProcessed;
                  if (TMQLStatement.Connection.ParsedLengthError)
                  {
                     tmeStatistics.LinesInvalid++;
                     TMQLStatement.Connection.ReadNextLineParsed();
                  }
                  else
                  {
                     if (tmeStatistics.LinesProcessed >= TMQLStatement.CommandParsed.TotalLines && TMQLStatement.CommandParsed.TotalLines > 0)
                        break;
                     tmeStatistics.LinesScanned++;
                     if (TMQLStatement.CommandParsed.FromLine > 0 && tmeStatistics.LinesScanned < TMQLStatement.CommandParsed.FromLine)
                     {
                        TMQLStatement.Connection.ReadNextLineParsed();
                     }
                     else
                     {
                        //here is the where code call
                        if (ExecuteWhere())
                        {
                           //we have a processed line
                           tmeStatistics.LinesProcessed++;
                           cindex = 0;
                           foreach (TMOutput to in TMQLStatement.Output)
                           {
                              if (to.Constant)
                                 TMQLStatementExt.Connection.FieldArray[cindex].Text = to.Text;
                              else
                                 if (to.INFieldFunction.Trim() == "")
                                    TMQLStatementExt.Connection.FieldArray[cindex].Text =
                                       TMQLStatement.Connection.FieldArray[to.INFieldInd].Text;
                                 else
                                    TMQLStatementExt.Connection.FieldArray[cindex].Text = ExecuteFunction(to.Index);
                              cindex++;
                           }
                           if (TMQLStatementExt.CommandParsed.InMemoryExists)
                           {
                              TMQLStatementExt.InMemoryProcess.ProcessExtended(TMQLStatementExt, TMQLStatement);
                           }
                           TMQLStatementExt.Connection.WriteLineParsed();
                        }
                        TMQLStatement.Connection.ReadNextLineParsed();
                     }
                  }
               }

               
               if (TMQLStatementExt.CommandParsed.InMemoryExists)
               {
                  cindex = 0;
                  int cindex2 = 0;
                  foreach (TMInMemoryProcessing.InMemoryComponent im in TMQLStatementExt.InMemoryProcess.InMemoryComponents)
                  {
                     _inMemorySource = new int[10];
                     cindex2 = 0;
                     for(; cindex2 < 10; cindex2++)
                     {
                        _inMemorySource[cindex2] = im.Counters[cindex2];
                     }
                     tmeStatistics.ListOfCounters.Add(_inMemorySource);
                     cindex++;
                  }
               }
               TMQLStatement.Connection.Close();
               TMQLStatementExt.Connection.Close();
               tmeStatistics.EndTime = DateTime.Now;
            }
         }
         catch (System.Exception ex)
         {
            System.ApplicationException AEX = new System.ApplicationException("-INSERT:" + ex.Message);
            AEX.Source = "TMSQLExecute";
            throw AEX;
         }
      }

      private void PrepareWhereClause(TMQLParser INStatement, bool Extended)
      {
         if (!INStatement.CommandParsed.WhereExists)
            return;
         //compile the where clause: into a file when code generation is on, else in memory
         {
            //generate a source code file with an unique name
            intWhereIndex++;
            while (boolGenerateCode && intWhereIndex < 10000)
            {
               if (AssemblyLoaded("where" + intWhereIndex.ToString()))
               {
                  intWhereIndex++;
                  continue;
               }
               if (!System.IO.File.Exists(strDLLFolderPath.Trim() + "where" + intWhereIndex.ToString() + ".dll"))
                  break;
               try
               {
                  System.IO.File.Delete(strDLLFolderPath.Trim() + "where" + intWhereIndex.ToString() + ".dll");
               }
               catch (System.Exception)
               {
                  intWhereIndex++;
                  continue;
               }
               break;
            }
            string sCompilerOutput = strDLLFolderPath.Trim() + "where" + intWhereIndex.ToString() + ".dll";
            if (Extended)
               strExtWhereClauseCode = sCompilerOutput;
            else
               strWhereClauseCode = sCompilerOutput;
            Microsoft.CSharp.CSharpCodeProvider c = new Microsoft.CSharp.CSharpCodeProvider();
            System.CodeDom.Compiler.ICodeCompiler icc = c.CreateCompiler();
            System.CodeDom.Compiler.CompilerParameters cp = new System.CodeDom.Compiler.CompilerParameters();
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = !boolGenerateCode;
            if (boolGenerateCode)
               cp.OutputAssembly = sCompilerOutput;
            cp.MainClass = "TMQLWhereClassLibrary.Where";
            foreach (System.Reflection.Assembly asm in System.AppDomain.CurrentDomain.GetAssemblies ())
            {
               cp.ReferencedAssemblies.Add(asm.Location);
            }
            //convert the c# statement to an assembly file
            string sWhereSource = "        public bool Execute(string WhereClause";
            int cindex = 0;
            foreach (TMField s in INStatement.Connection.FieldArray)
            {
               if (s.Name.Length > 0)
               {
                  sWhereSource += ",string " + s.Name;
               }
               sWhereSource += ",string @FIELD" + cindex.ToString();
               cindex++;
            }
            sWhereSource += ")\r\n";
            string csharpWhere = "using System;\r\n";
            csharpWhere += "using System.Collections.Generic;\r\n";
            csharpWhere += "using System.Text;\r\n";
            csharpWhere += "using System.Text.RegularExpressions;\r\n";

            csharpWhere += "namespace TMQLWhereClassLibrary\r\n";
            csharpWhere += "{\r\n";
            csharpWhere += "    public class Where\r\n";
            csharpWhere += "    {\r\n";
            csharpWhere += sWhereSource;
            csharpWhere += "       {\r\n";
            csharpWhere += "       bool Result = false;\r\n";
            csharpWhere += "         if(" + INStatement.CommandParsed.Where + ")\r\n";
            csharpWhere += "                 Result = true;\r\n";
            csharpWhere += "         else\r\n";
            csharpWhere += "                 Result = false;\r\n";
            csharpWhere += "         return Result;\r\n";
            csharpWhere += "       }\r\n";
            csharpWhere += "    }\r\n";
            csharpWhere += "}\r\n";
            System.CodeDom.Compiler.CompilerResults cr = icc.CompileAssemblyFromSource(cp, csharpWhere);
            if (cr.Errors.HasErrors)
            {
               string strError = "Compilation failed:\n";
               foreach (System.CodeDom.Compiler.CompilerError ce in cr.Errors)
               {
                  strError = strError + ce.ToString()+"\n";
               }
               System.ApplicationException AEX = new System.ApplicationException (strError);
               AEX.Source = "Compiler";
               throw AEX;
            }
            else
            {
               WhereClauseAssembly = boolGenerateCode ? System.Reflection.Assembly.LoadFrom(sCompilerOutput) : cr.CompiledAssembly;
               WhereClauseInstance = WhereClauseAssembly.CreateInstance("TMQLWhereClassLibrary.Where");
               WhereClauseMethod = WhereClauseAssembly.GetType("TMQLWhereClassLibrary.Where").GetMethod("Execute");
            }
         }
      }
      private bool ExecuteWhere()
      {
         int cindex = 0;
         if (!TMQLStatement.CommandParsed.WhereExists)
            return true;
         foreach (TMField f in TMQLStatement.Connection.FieldArray)
         {
            if (f.Name.Length > 0)
            {
               cindex++;
            }
            cindex++;
         }
         object[] oArgs = new object[cindex + 1];
         //our where clause is in WhereClause
         oArgs[0] = TMQLStatement.CommandParsed.Where;
         cindex = 1;
         foreach (TMField f in TMQLStatement.Connection.FieldArray)
         {
            if (f.Name.Length > 0)
            {
               oArgs[cindex] = f.Text;
               cindex++;
            }
            oArgs[cindex] = f.Text;
            cindex++;
         }
         object ret = WhereClauseMethod.Invoke(WhereClauseInstance, oArgs);
         //the invoked method returns a boolean result
         bool boolResult = true;
         if (ret.ToString().ToUpper() == "TRUE") 
         { 
            boolResult = true; 
         } 
         else 
         { 
            boolResult = false; 
         }
         return boolResult;
      }

      private void PrepareFunctions(TMQLParser INStatement, bool Extended)
      {
         //compile the functions: into a file when code generation is on, else in memory
         {
            intFunctionIndex++;
            while (boolGenerateCode && intFunctionIndex < 10000)
            {
               if (AssemblyLoaded("function" + intFunctionIndex.ToString()))
               {
                  intFunctionIndex++;
                  continue;
               }
               if (!System.IO.File.Exists(strDLLFolderPath.Trim() + "function" + intFunctionIndex.ToString() + ".dll"))
                  break;
               try
               {
                  System.IO.File.Delete(strDLLFolderPath.Trim() + "function" + intFunctionIndex.ToString() + ".dll");
               }
               catch (System.Exception)
               {
                  intFunctionIndex++;
                  continue;
               }
               break;
            }
            string sCompilerOutput = strDLLFolderPath.Trim() + "function" + intFunctionIndex.ToString() + ".dll";
            if (Extended)
               strExtFunctionsCode = sCompilerOutput;
            else
               strFunctionsCode =  sCompilerOutput;
            Microsoft.CSharp.CSharpCodeProvider c = new Microsoft.CSharp.CSharpCodeProvider();
            System.CodeDom.Compiler.ICodeCompiler icc = c.CreateCompiler();
            System.CodeDom.Compiler.CompilerParameters cp = new System.CodeDom.Compiler.CompilerParameters();
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = !boolGenerateCode;
            if (boolGenerateCode)
               cp.OutputAssembly = strFunctionsCode;
            cp.MainClass = "TMQLFunctionClassLibrary.Functions";
            foreach (System.Reflection.Assembly r in System.AppDomain.CurrentDomain.GetAssemblies())
            {
               cp.ReferencedAssemblies.Add(r.Location);
            }
            bool firstCase = false;
            int cindex = 0;
            string functionName="";
            string csharpFunctions = "";
            //create source form functions
            foreach (TMOutput to in INStatement.Output)
            {
               if (to.INFieldFunction.Trim().Length > 0)
               {
                  if (!firstCase)
                  {

                     functionName = "        public string Execute(string FIndex";
                     cindex = 0;
                     foreach (TMField s in INStatement.Connection.FieldArray)
                     {
                        if (s.Name.Length > 0)
                        {
                           functionName += ",string " + s.Name;
                        }
                        functionName += ",string @FIELD" + cindex.ToString();
                        cindex++;
                     }
                     functionName += ")\r\n";

                     csharpFunctions = "using System;\r\n";
                     csharpFunctions += "using System.Collections.Generic;\r\n";
                     csharpFunctions += "using System.Text;\r\n";
                     csharpFunctions += "namespace TMQLFunctionClassLibrary\r\n";
                     csharpFunctions += "{\r\n";
                     csharpFunctions += "    public class Functions\r\n";
                     csharpFunctions += "    {\r\n";
                     csharpFunctions += functionName;
                     csharpFunctions += "        {\r\n";
                     csharpFunctions += "         string Temp=\"\";\r\n";
                     csharpFunctions += "          switch(FIndex){\r\n";
                     firstCase = true;
                  }
                  csharpFunctions += "            case(\"" + to.Index.ToString() + "\"):\r\n";
                  csharpFunctions += "                 Temp = " + to.INFieldFunction.Trim() + ";\r\n";
                  csharpFunctions += "            break;\r\n";

                  cindex++;
               }

            }
            //add source from functions
            if (firstCase)
            {
               csharpFunctions += "            }\r\n";
               csharpFunctions += "            return Temp;\r\n";
               csharpFunctions += "        }\r\n";
               csharpFunctions += "    }\r\n";
               csharpFunctions += "}\r\n";
            }
            //call compiler
            System.CodeDom.Compiler.CompilerResults cr = icc.CompileAssemblyFromSource(cp, csharpFunctions);
            //process results
            if (cr.Errors.HasErrors)
            {
               string strError = "Compilation failed:\n";
               foreach (System.CodeDom.Compiler.CompilerError ce in cr.Errors)
               {
                  strError = strError + ce.ToString() + "\n";
               }
               System.ApplicationException AEX = new System.ApplicationException(strError);
               AEX.Source = "Compiler";
               throw AEX;

            }
            else
            {
               FunctionsAssembly = boolGenerateCode ? System.Reflection.Assembly.LoadFrom(sCompilerOutput) : cr.CompiledAssembly;
               FunctionsInstance = FunctionsAssembly.CreateInstance("TMQLFunctionClassLibrary.Functions");
               FunctionsMethod = FunctionsAssembly.GetType("TMQLFunctionClassLibrary.Functions").GetMethod("Execute");
            }
         }
      }
      private string ExecuteFunction(int INFunctionIndex)
      {
         int cindex = 0;
         foreach (TMField f in TMQLStatement.Connection.FieldArray)
         {
            if (f.Name.Length > 0)
            {
               cindex++;
            }
            cindex++;
         }
         object[] oArgs = new object[cindex + 1];
         //the function index is the first argument
         oArgs[0] = INFunctionIndex.ToString();
         cindex = 1;
         foreach (TMField f in TMQLStatement.Connection.FieldArray)
         {
            if (f.Name.Length > 0)
            {
               oArgs[cindex] = f.Text;
               cindex++;
            }
            oArgs[cindex] = f.Text;
            cindex++;
         }
         object ret = FunctionsMethod.Invoke(FunctionsInstance, oArgs);
         return ret.ToString();
      }

      /// <summary>
      /// Tells if an assembly of this name was already loaded: Assembly.LoadFrom would hand that one back
      /// for a file of the same name, compiled anew or in another folder, so such a name is passed over as a locked one is.
      /// </summary>
      private bool AssemblyLoaded(string AssemblyName)
      {
         foreach (System.Reflection.Assembly asm in System.AppDomain.CurrentDomain.GetAssemblies())
         {
            if (!asm.IsDynamic && asm.GetName().Name == AssemblyName)
               return true;
         }
         return false;
      }

      private string TemporaryFileName(string OriginalFileName)
      {
         string TMTempPath = "";
         if (System.IO.Path.GetFileName(OriginalFileName).IndexOf(".") > 0)
         {
            if (!OriginalFileName.ToUpper().EndsWith("BAK"))
            {
               TMTempPath = OriginalFileName.Substring(0, OriginalFileName.LastIndexOf(".")) + ".bak";
            }
            else
            {
               TMTempPath = OriginalFileName.Substring(0, OriginalFileName.LastIndexOf(".")) + ".ba1";
            }
         }
         else
         {
            TMTempPath = OriginalFileName + ".bak";
         }
         return TMTempPath;

      }


      public void SetEncryption(TMConnection TMC, string TMCCryptoPassPhrase, string TMCCryptoSaltValue, string TMCCryptoHashAlgorithm, 
         int TMCCryptoPasswordIterations,  string TMCCryptoInitVector, int TMCCryptoKeySize)
      {
         TMC.TMCCryptoEnable = true;
         TMC.TMCCryptoHashAlgorithm = TMCCryptoHashAlgorithm;
         TMC.TMCCryptoInitVector = TMCCryptoInitVector;
         TMC.TMCCryptoKeySize = TMCCryptoKeySize;
         TMC.TMCCryptoPassPhrase = TMCCryptoPassPhrase;
         TMC.TMCCryptoPasswordIterations = TMCCryptoPasswordIterations;
         TMC.TMCCryptoSaltValue = TMCCryptoSaltValue;
      }

      public void Dispose()
      {
         dtResultTable.Clear();
         dtResultTable.AcceptChanges();
         dtResultTable.Dispose();
      }


      private System.Collections.Generic.List<string> SplitDelimitedTextLine(string Line,char Delimiter, char INQuote)
      {
         System.Collections.Generic.List<string> ArrayText = new System.Collections.Generic.List<string>();
         if (Line == null || Line.Length <= 0)
            return ArrayText;
         char Quote = Convert.ToChar("\"");
         if (INQuote == Convert.ToChar("'"))
            Quote = Convert.ToChar("'");

         bool OutsideQuotes = true;
         bool BreakoutNow = false;
         bool AcceptedEOL = false;
         int TextIndex = 0;
         int FieldIndex = 0;
         System.Text.StringBuilder NewField = new System.Text.StringBuilder("", 10000);
         if (Line[TextIndex] == Quote)
         {
            OutsideQuotes = false;
            TextIndex++;
         }
         int LastPosition = Line.Length - 1;
         try
         {
            while (!BreakoutNow)
            {
               if (OutsideQuotes)
               {
                  if (Line[TextIndex] != Delimiter)
                  {
                     if (TextIndex + 1 < Line.Length)
                     {
                        if (Line[TextIndex] == Quote && Line[TextIndex + 1] == Delimiter)
                        {
                           ArrayText.Add(NewField.ToString());
                           NewField.Length = 0;
                           TextIndex = TextIndex + 2;
                           FieldIndex++;
                           OutsideQuotes = false;
                        }
                        else
                        {
                           NewField.Append(Line[TextIndex]);
                           TextIndex++;
                        }
                     }
                     else
                     {
                        NewField.Append(Line[TextIndex]);
                        TextIndex++;

                     }
                  }
                  else
                  {
                     //Line Char = Delim
                     ArrayText.Add(NewField.ToString());
                     NewField.Length = 0;
                     TextIndex++;
                     FieldIndex++;
                     if (TextIndex < Line.Length)
                     {
                        if (Line[TextIndex] == Quote)
                        {
                           TextIndex++;
                           OutsideQuotes = false;
                        }
                     }

                  }
               }
               else
               {
                  //inside quotes
                  if ((Line[TextIndex] == Quote && Line[TextIndex + 1] == Delimiter) ||
                    (Line[TextIndex] == Quote && Line[TextIndex + 1] == Convert.ToChar("\n")))
                  {
                     ArrayText.Add(NewField.ToString());
                     if (Line[TextIndex] == Quote && Line[TextIndex + 1] == Convert.ToChar("\n"))
                        AcceptedEOL = true;
                     else
                     {
                        NewField.Length = 0;
                        TextIndex = TextIndex + 2;
                        FieldIndex++;
                        if (Line.Length < TextIndex)
                        {
                           AcceptedEOL = true;
                        }
                        else
                        {
                           if (LastPosition <= TextIndex)
                           {
                              OutsideQuotes = true;
                           }
                           else
                           {
                              if (Line[TextIndex] == Quote)
                              {
                                 TextIndex++;
                                 OutsideQuotes = false;
                              }
                              else
                              {
                                 OutsideQuotes = true;
                              }
                           }
                        }
                     }
                  }
                  else
                  {
                     NewField.Append(Line[TextIndex]);
                     TextIndex++;
                  }
               }
               if (TextIndex > LastPosition || (TextIndex + 1 > LastPosition && !OutsideQuotes))
               {
                  //last possible it was either a quote or a character (read a field too)
                  BreakoutNow = true;
               }
               else
               {
                  if (Line[TextIndex] == Convert.ToChar("\n"))
                     BreakoutNow = true;
               }
            }
            if (!AcceptedEOL)
               ArrayText.Add(NewField.ToString());
         }
         catch (System.Exception ex)
         {
            System.ApplicationException AEX = new System.ApplicationException("Split Delimited Line:" + ex.Message);
            AEX.Source = "System";
            throw AEX;
         }
         return ArrayText;
      }


   }
   
}
