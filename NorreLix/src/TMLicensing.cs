/*
 * Reads a license record through two files whose paths differ in "001" and "002". The first line
 * of the first file is stripped of spaces, upper-cased and cut to its last 20 characters, then
 * turned into a string of digits. Those digits become the pass phrase of a TMConnection set up for
 * '|'-delimited reading with SHA1 hashing and a 128-bit key. That connection opens the second
 * file, reads one parsed line into nine named TMField objects, and the same array is returned.
 */
using System;
using System.Text;
using System.IO;

namespace NorreLix
{
    public class TMLicensing
    {

        public TMField[] TextMasterCheck(string PrviKljuc)
        {
            TMConnection objTM = new TMConnection();
            bool boolConnectionOpen = false;
            try
            {
                string key1;
                string drugiKljuc;

                key1 = "";
                // Every "001" in the path becomes "002"; for example, key001.txt gives key002.txt.
                drugiKljuc = PrviKljuc.Replace("001", "002");


                StreamReader InputStream = new StreamReader(PrviKljuc, Encoding.Default);
                // Only the first line is used. An empty file gives null, so the Replace below
                // throws and the call ends with "License Check Failed:".
                key1 = InputStream.ReadLine();
                InputStream.Close();
                InputStream.Dispose();
                StringBuilder str2 = new StringBuilder();
                string temp = "";
                // After removing spaces and upper-casing, longer input keeps its last 20
                // characters and shorter input gets a fixed suffix appended.
                temp = key1.Replace(" ", "");
                temp = temp.ToUpper();
                if (temp.Length > 20)
                {
                    temp = temp.Substring(temp.Length - 20, 20);
                }
                if (temp.Length < 20)
                {
                    temp = temp + "PADDING_PLACEHOLDER_";
                }
                char[] chrs = temp.ToCharArray();
                // Each character becomes the last decimal digit of its code: 'A' is 65, 65 / 10 =
                // 6, 65 - 60 = 5, so it yields '5'.
                foreach (char chr in chrs)
                {
                    int ascii;
                    int temp1;
                    char c;
                    ascii = Convert.ToInt32(chr);
                    temp1 = ascii / 10;
                    ascii = ascii - (temp1 * 10);

                    c = Convert.ToChar(48 + ascii);
                    str2.Append(Convert.ToString(c));
                }

                objTM.ConnectionString = drugiKljuc;
                objTM.Type = "DELIMITED";
                objTM.Delimiter = "|";

                // The nine names set here, in this order, are what the caller gets back in the
                // returned array.
                objTM.FieldArray = new TMField[9];
                objTM.Count = 9;
                objTM.FieldArray[0] = new TMField();
                objTM.FieldArray[0].Name = "Name";
                objTM.FieldArray[0].Text = "";
                objTM.FieldArray[1] = new TMField();
                objTM.FieldArray[1].Name = "Version";
                objTM.FieldArray[1].Text = "";
                objTM.FieldArray[2] = new TMField();
                objTM.FieldArray[2].Name = "VersionNumber";
                objTM.FieldArray[2].Text = "";
                objTM.FieldArray[3] = new TMField();
                objTM.FieldArray[3].Name = "Seats";
                objTM.FieldArray[3].Text = "";
                objTM.FieldArray[4] = new TMField();
                objTM.FieldArray[4].Name = "Expires";
                objTM.FieldArray[4].Text = "";
                objTM.FieldArray[5] = new TMField();
                objTM.FieldArray[5].Name = "Affiliate";
                objTM.FieldArray[5].Text = "";
                objTM.FieldArray[6] = new TMField();
                objTM.FieldArray[6].Name = "MSSQL";
                objTM.FieldArray[6].Text = "";
                objTM.FieldArray[7] = new TMField();
                objTM.FieldArray[7].Name = "Packages";
                objTM.FieldArray[7].Text = "";
                objTM.FieldArray[8] = new TMField();
                objTM.FieldArray[8].Name = "Components";
                objTM.FieldArray[8].Text = "";

                objTM.TMCCryptoEnable = true;
                objTM.TMCCryptoHashAlgorithm = "SHA1";
                objTM.TMCCryptoInitVector = "IV_PLACEHOLDER16";
                objTM.TMCCryptoKeySize = 128;
                objTM.TMCCryptoPassPhrase = str2.ToString();
                objTM.TMCCryptoPasswordIterations = 2;
                objTM.TMCCryptoSaltValue = "SALT_PLACEHOLDER";

                // boolConnectionOpen records that Close is owed if a later step throws, which the
                // catch block checks.
                objTM.Open(true);
                boolConnectionOpen = true;
                objTM.ReadNextLineParsed();
                objTM.Close();
                boolConnectionOpen = false;
                return objTM.FieldArray;
            }
            catch (Exception e)
            {
                if (boolConnectionOpen)
                {
                    objTM.Close();
                }
                ApplicationException underlyingEx = new ApplicationException("License Check Failed:" + e.Message);
                underlyingEx.Source = "System";
                throw underlyingEx;
            }
        }

    }
}
