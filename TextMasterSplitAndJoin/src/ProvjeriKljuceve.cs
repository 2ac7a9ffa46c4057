using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace TextMasterSplitAndJoin
{
    /// <summary>
    /// Checks a licence key and holds the values read from it.
    /// </summary>
    internal class ProvjeriKljuceve
    {
        #region Deklaracija

        #region Variables

        /// <summary>
        /// Flag that determines if the key is valid or not
        /// </summary>
        public bool OK = false;

        /// <summary>
        /// Version number the keys are for.
        /// </summary>
        public int VersionNumber = 0;

        /// <summary>
        /// Name of this version
        /// </summary>
        public string Version = "";

        public string Name = "";
        public string Affiliate = "";
        public string MSSQL = "";
        public string Packages = "";
        public string Components = "";
        public string Error = "";

        /// <summary>
        /// Number of seats
        /// </summary>
        public int Seats = 0;

        /// <summary>
        /// If UsingExpireDate is true then the product will expire on this date
        /// </summary>
        public DateTime Expires = DateTime.Now;

        /// <summary>
        /// Decides wether expire date is used or not.
        /// </summary>
        public bool UsingExpireDate = false;        

        #endregion

        #region Constants

        /// <summary>
        /// Keys whose version field differs from this number are rejected.
        /// </summary>
        private int CurrentVersion = 3;

        #endregion

        #endregion

        #region Setters
        /// <summary>
        /// Call once per instance: a failed check can leave fields from an earlier call in place.
        /// </summary>
        public void ProvjeriKljuc(string PrviKljuc)
        {
            NorreLix.TMLicensing K = new NorreLix.TMLicensing();
            NorreLix.TMField[] A;

            try
            {
                // Any exception from the check is treated as an invalid key and its message is
                // kept in Error.
                A = K.TextMasterCheck(PrviKljuc);
            }
            catch (Exception X)
            {
                OK = false;
                Error = X.Message;
                return;
            }

            // Loading the setup
            try
            {
                Name = A[0].Text;
                Version = A[1].Text;
                VersionNumber = Convert.ToInt32(A[2].Text);
                // A key for any other version stops here with OK false; seats, expiry and the
                // later fields keep their previous values.
                if (CurrentVersion != VersionNumber)
                {
                    OK = false;
                    Error = "Invalid version. Keys are for version " + A[2].Text + " and your current version is version " + CurrentVersion.ToString() + ".";
                    return;
                }
                Seats = Convert.ToInt32(A[3].Text);                
                // An empty or blank field means no expiry; UsingExpireDate then stays as it was
                // and Expires keeps its default of the time the object was made.
                if (A[4].Text.Trim().Length > 0)
                {
                    UsingExpireDate = true;
                    Expires = DateTime.Parse(A[4].Text);
                }
                Affiliate = A[5].Text;
                MSSQL = A[6].Text;
                Packages = A[7].Text;
                Components = A[8].Text;                
                // OK becomes true only after every field has been read; a short array, a
                // non-numeric number or an unparsable date lands in the catch below instead.
                OK = true;
            }
            catch (Exception S)
            {
                OK = false;
                Error = S.Message;
            }
        }
        #endregion
    }
}
