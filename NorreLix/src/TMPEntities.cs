using System;
using System.IO;

namespace NorreLix
{
    /// <summary>
    /// A directory of entries, each a name (Name) and an address (Text), kept in a tab-delimited file.
    /// </summary>
    public class TMPEntities : TMFields
    {
        private string strDirectoryFile = "";

        /// <summary>
        /// Remembers the directory file and makes it where it is missing.
        /// </summary>
        /// <param name="FileName">The directory file</param>
        /// <param name="Overwrite">True - an existing file is emptied</param>
        public void CreateDirectory(string FileName, bool Overwrite)
        {
            strDirectoryFile = FileName;
            try
            {
                if (Overwrite || !File.Exists(strDirectoryFile))
                {
                    File.WriteAllText(strDirectoryFile, "");
                }
            }
            catch (Exception E)
            {
                ApplicationException AppException = new ApplicationException("Create Directory:" + E.Message);
                AppException.Source = "System";
                throw AppException;
            }
        }

        /// <summary>
        /// Reads the entries from the directory file.
        /// </summary>
        public void LoadDirectory()
        {
            TMConnection objDirectory = DirectoryConnection();
            try
            {
                Clear();
                objDirectory.Open(true);
                objDirectory.ReadNextLineParsed();
                while (!objDirectory.EOF)
                {
                    TMField Entry = new TMField();
                    Entry.Name = objDirectory.FieldArray[0].Text;
                    Entry.Text = objDirectory.FieldArray[1].Text;
                    Add(Entry);
                    objDirectory.ReadNextLineParsed();
                }
                objDirectory.Close();
            }
            catch (Exception E)
            {
                ApplicationException AppException = new ApplicationException("Load Directory:" + E.Message);
                AppException.Source = "System";
                throw AppException;
            }
        }

        /// <summary>
        /// Writes every entry to the directory file in place of what it held.
        /// </summary>
        public void SaveDirectory()
        {
            TMConnection objDirectory = DirectoryConnection();
            try
            {
                CreateDirectory(strDirectoryFile, true);
                objDirectory.Open(false);
                foreach (TMField Entry in this)
                {
                    objDirectory.FieldArray[0].Text = Entry.Name;
                    objDirectory.FieldArray[1].Text = Entry.Text;
                    objDirectory.WriteLineParsed();
                }
                objDirectory.Close();
            }
            catch (Exception E)
            {
                ApplicationException AppException = new ApplicationException("Save Directory:" + E.Message);
                AppException.Source = "System";
                throw AppException;
            }
        }

        private TMConnection DirectoryConnection()
        {
            TMConnection objDirectory = new TMConnection();
            objDirectory.ConnectionString = strDirectoryFile;
            objDirectory.Type = "DELIMITED";
            objDirectory.Delimiter = "\t";
            objDirectory.FieldArray = new TMField[] { new TMField(), new TMField() };
            objDirectory.FieldArray[0].Name = "Name";
            objDirectory.FieldArray[1].Name = "Address";
            objDirectory.Count = 2;
            return objDirectory;
        }
    }
}
