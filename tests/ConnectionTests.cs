/*
 * xUnit checks of TMConnection and BaseTypeControler against small files made through the
 * TestFiles helpers. They cover fixed-width fields filtered by base types, a delimited profile
 * saved and loaded again, one profile loaded twice, encryption with a wrong and then a right pass
 * phrase, and base-type entries set and read back. BaseTypes.xml in the working folder is shared:
 * the first test changes it and puts it back, and the last works on a copy.
 */
using System.IO;
using Xunit;

namespace NorreLix.Tests
{
    public class ConnectionTests : TestFiles
    {
        [Fact]
        public void KeepFieldsKeepOnlyTheirOwnBaseType()
        {
            // Positions 1-4 "a1b2" keep their letters "ab", 5-8 "c3d4" give "cd", 9-12 "e5f6" keep
            // their digits "56", and 13-15 "a b" keep only the space.
            string strData = Write("keep.dat", "a1b2c3d4e5f6a b");
            // The second field repeats Letters; the third, Digits, is shorter than Letters and read after it;
            // the fourth keeps a type of a single code.
            string strBaseTypes = File.ReadAllText("BaseTypes.xml");
            new BaseTypeControler().SetValue(Path.GetFullPath("BaseTypes.xml"), "Space", "32");
            TMConnection objTM = new TMConnection();
            try
            {
                objTM.LoadProfile(Profile("keep.xml", "FIX", strData, "", "A,1,4,Letters", "B,5,4,Letters", "C,9,4,Digits", "D,13,3,Space"));
            }
            finally
            {
                // The shared file is restored right after LoadProfile, so the Space type must
                // already be taken in by then; later tests see the file unchanged.
                File.WriteAllText("BaseTypes.xml", strBaseTypes);
            }
            objTM.Open(true);
            objTM.ReadNextLineParsed();
            objTM.Close();
            Assert.Equal(new[] { "ab", "cd", "56", " " }, new[] { objTM.Field(1).Text, objTM.Field(2).Text, objTM.Field(3).Text, objTM.Field(4).Text });
        }

        [Fact]
        public void SavedDelimitedProfileKeepsItsQuotes()
        {
            string strData = Write("q.csv", "\"a,b\",\"c\"");
            TMConnection objTM = new TMConnection();
            objTM.LoadProfile(Profile("q.xml", "DELIMITED", strData, "<Delimiter>,</Delimiter><Quote>Double</Quote>", "X,0,0", "Y,0,0"));
            objTM.SaveProfile();

            TMConnection objLoaded = new TMConnection();
            objLoaded.LoadProfile(Path.Combine(Folder, "q.xml"));
            // The saved profile must keep its quote setting, or field 1 would be split at the
            // comma inside the quotes.
            Assert.Equal("Double", objLoaded.Quote);
            objLoaded.Open(true);
            objLoaded.ReadNextLineParsed();
            objLoaded.Close();
            Assert.Equal("a,b", objLoaded.Field(1).Text);
            // Field text drops the quotes, while AllFieldsText gives the line back with them.
            Assert.Equal("\"a,b\",\"c\"", objLoaded.AllFieldsText());
        }

        [Fact]
        public void AProfileLoadedAgainIntoOneConnectionReadsItsFields()
        {
            string strProfile = Profile("again.xml", "FIX", Write("again.dat", "abcd"), "", "A,1,2", "B,3,2");
            TMConnection objTM = new TMConnection();
            objTM.LoadProfile(strProfile);
            objTM.LoadProfile(strProfile);
            objTM.Open(true);
            objTM.ReadNextLineParsed();
            objTM.Close();
            // Loading the same profile twice must replace the fields, giving 2 and not 4.
            Assert.Equal(2, objTM.Count);
            Assert.Equal("cd", objTM.Field(2).Text);
        }

        [Fact]
        public void DecryptWithTheRightPasswordWorksAfterAWrongOne()
        {
            // a name with two dots, beside a file that has the name cut at its first dot
            string strData = Write("secret.v1.dat", "first line", "second line");
            Write("secret.bak", "keep");
            TMConnection objTM = Crypto("right");
            objTM.Encrypt(strData);
            Assert.NotEqual("first line", File.ReadAllLines(strData)[0]);
            // The failed decrypt must leave the file as it was encrypted, since the right pass
            // phrase still restores both lines afterwards.
            Assert.Throws<System.ApplicationException>(() => Crypto("wrong").Decrypt(strData));
            objTM.Decrypt(strData);
            Assert.Equal(new[] { "first line", "second line" }, File.ReadAllLines(strData));
            // This checks that the file named by cutting "secret.v1.dat" at its first dot is left
            // untouched.
            Assert.Equal(new[] { "keep" }, File.ReadAllLines(Path.Combine(Folder, "secret.bak")));
        }

        /// <summary>
        /// The connections differ only in the pass phrase, so a decrypt failure comes from the
        /// phrase alone.
        /// </summary>
        private static TMConnection Crypto(string PassPhrase)
        {
            TMConnection objTM = new TMConnection();
            objTM.TMCCryptoPassPhrase = PassPhrase;
            objTM.TMCCryptoSaltValue = "salt value";
            objTM.TMCCryptoHashAlgorithm = "SHA1";
            objTM.TMCCryptoPasswordIterations = 2;
            objTM.TMCCryptoInitVector = "@1B2c3D4e5F6g7H8";
            objTM.TMCCryptoKeySize = 256;
            return objTM;
        }

        [Fact]
        public void BaseTypeControlerSetsAndRetrievesAnEntry()
        {
            string strFile = Path.Combine(Folder, "BaseTypes.xml");
            File.Copy("BaseTypes.xml", strFile);
            BaseTypeControler objControler = new BaseTypeControler();
            Assert.Equal("", objControler.SetValue(strFile, "Vowels", "65,69,73,79,85"));
            // Digits is already in BaseTypes.xml, since the keep test reads it, so this call
            // replaces an entry rather than adding one.
            Assert.Equal("", objControler.SetValue(strFile, "Digits", "48,49"));
            Assert.Equal("65,69,73,79,85", objControler.RetrieveValue(strFile, "Vowels"));
            Assert.Equal("48,49", objControler.RetrieveValue(strFile, "Digits"));
            // A missing file gives a string starting with "ERROR:" rather than an exception.
            Assert.StartsWith("ERROR:", objControler.RetrieveValue(Path.Combine(Folder, "none.xml"), "Digits"));
        }
    }
}
