/*
 * Executes a package written by FileToRfe. It parses the .rfe descriptor, decrypts the account
 * fields with the key and salt text from settings, and recomputes the root checksum. After
 * checking that the stored names are plain file names, it decrypts the sibling .rdc file. When the
 * plaintext hash matches, it writes the contents to the TEMP folder and runs them under the
 * decrypted account with a launcher chosen by extension, then deletes the temporary copy. A failed
 * check makes the method return without running anything.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Threading;

namespace RFE.Model
{
    public class RfeToFile
    {
        #region "attributes"

        RFE.Properties.Settings _settings;
        AES _aes;
        BinaryFile _bf;
        MD5Checksum _md5;
        String _filepath;
        String _name;
        String _extension;
        String _user;
        String _password;
        String _domain;
        byte[] _file;
        String _comments;
        String _checksum;
        String _echecksum;

        #endregion

        public RfeToFile(AES aes, BinaryFile bf, MD5Checksum md5)
        {
            _settings = RFE.Properties.Settings.Default;
            _aes = aes;
            _bf = bf;
            _md5 = md5;
        }

        public String Filepath
        {
            get { return _filepath; }
            set { _filepath = value; }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public String Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        public String User
        {
            get { return _user; }
            set { _user = value; }
        }

        public String Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public String Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public byte[] File
        {
            get { return _file; }
            set { _file = value; }
        }

        public String Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        public String Checksum
        {
            get { return _checksum; }
            set { _checksum = value; }
        }

        public String EChecksum
        {
            get { return _echecksum; }
            set { _echecksum = value; }
        }

        /// <summary>
        /// Errors are not caught here: missing files, bad keys, bad credentials and XML faults
        /// propagate to the progress dialog.
        /// </summary>
        public void executeRfeFile(String filepath)
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set, so parsing the descriptor won't expand DTD
            // entities or fetch external resources.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            XPathDocument xpathdoc;
            using (XmlReader reader = XmlReader.Create(filepath, readerSettings))
            {
                xpathdoc = new XPathDocument(reader);
            }
            XPathNavigator xpathnav = xpathdoc.CreateNavigator();
            // Each lookup moves to the first match only; a missing element leaves Current on the
            // navigator's prior node rather than throwing.
            XPathExpression xpathexpr = xpathnav.Compile(@"/rfe");
            XPathNodeIterator xpathiter = xpathnav.Select(xpathexpr);
            xpathiter.MoveNext();
            String checksum = xpathiter.Current.GetAttribute("checksum", "");

            xpathexpr = xpathnav.Compile(@"/rfe/account/user");
            xpathiter = xpathnav.Select(xpathexpr);
            xpathiter.MoveNext();
            User = _aes.decryptBase64StringToString(xpathiter.Current.Value,
                                                    _settings.AesPassword,
                                                    _settings.DerBytes);
            

            xpathexpr = xpathnav.Compile(@"/rfe/account/password");
            xpathiter = xpathnav.Select(xpathexpr);
            xpathiter.MoveNext();
            Password = _aes.decryptBase64StringToString(xpathiter.Current.Value,
                                                        _settings.AesPassword,
                                                        _settings.DerBytes);


            xpathexpr = xpathnav.Compile(@"/rfe/account/domain");
            xpathiter = xpathnav.Select(xpathexpr);
            xpathiter.MoveNext();
            // An empty domain element means no domain was packaged, so Domain stays null and is
            // left out of the checksum string and the process start info.
            if (xpathiter.Current.Value.Length != 0)
            {
                Domain = _aes.decryptBase64StringToString(xpathiter.Current.Value,
                                                          _settings.AesPassword,
                                                          _settings.DerBytes);
            }

            xpathexpr = xpathnav.Compile(@"/rfe/file/name");
            xpathiter = xpathnav.Select(xpathexpr);
            xpathiter.MoveNext();
            Name = xpathiter.Current.Value;

            xpathexpr = xpathnav.Compile(@"/rfe/file/extension");
            xpathiter = xpathnav.Select(xpathexpr);
            xpathiter.MoveNext();
            Extension = xpathiter.Current.Value;

            xpathexpr = xpathnav.Compile(@"/rfe/file/checksum");
            xpathiter = xpathnav.Select(xpathexpr);
            xpathiter.MoveNext();
            Checksum = xpathiter.Current.Value;

            xpathexpr = xpathnav.Compile(@"/rfe/file/echecksum");
            xpathiter = xpathnav.Select(xpathexpr);
            xpathiter.MoveNext();
            EChecksum = xpathiter.Current.Value;

            // Must mirror FileToRfe.createRfeFile field for field and in the same order, or valid
            // packages are rejected.
            String strcreatechecksum = User + Password +
                                       Name + Extension +
                                       Checksum + EChecksum;

            if (_domain != null) 
            { 
                strcreatechecksum = strcreatechecksum + Domain;
            }

            // Requires the descriptor checksum to match and both derived names to be bare file
            // names. A name such as ..\x is rejected, so the .rdc lookup and the TEMP copy stay in
            // their folders.
            if (checksum.Equals(_md5.StringToString(strcreatechecksum)) &&
                isFileName(Name + ".rdc") &&
                isFileName(Name + "." + Extension))
            {
                Filepath = filepath;
                // The .rdc is looked up in the .rfe file's directory, lowercased by getFilePath,
                // under the packaged name.
                String filePath = getFilePath(_filepath) + Name + ".rdc";
                byte[] binaryData = _bf.fileToBinary(filePath);
                File = _aes.decryptByteToByte(binaryData,
                                              _settings.AesPassword,
                                              _settings.DerBytes);
                // A second check on the decrypted bytes: nothing is written or run unless they
                // hash to the packaged plaintext checksum.
                if (Checksum.Equals(_md5.ByteToString(File)))
                {
                    // The TEMP environment variable plus name and extension, e.g.
                    // %TEMP%\setup.exe; binaryToFile overwrites any existing file with that name.
                    String fileName = System.Environment.GetEnvironmentVariable("TEMP") + "\\" 
                                     + Name + "." + Extension;
                    _bf.binaryToFile(fileName, File);

                    System.Security.SecureString ss = 
                        new System.Security.SecureString();
                    ss.Clear();
                    // The decrypted password is copied into a SecureString because
                    // ProcessStartInfo.Password takes that type.
                    foreach (char c in _password)
                    {
                        ss.AppendChar(c);
                    }
                    System.Diagnostics.Process myProcess = 
                        new System.Diagnostics.Process();
                    // Starting under another account with UserName and Password requires
                    // UseShellExecute to be false. A logon failure surfaces as Win32Exception.
                    myProcess.StartInfo.UseShellExecute = false;
                    myProcess.StartInfo.UserName = User;
                    myProcess.StartInfo.Password = ss;
                    if (Domain != null) 
                    { 
                        myProcess.StartInfo.Domain = Domain; 
                    }
                    // Extension was lowercased at packaging time, so these lowercase cases match.
                    // Any other extension leaves FileName unset, so Start throws and the finally
                    // block still cleans up.
                    switch (Extension)
                    {
                        case "exe":
                            myProcess.StartInfo.FileName = fileName;
                            break;
                        case "msi":
                            myProcess.StartInfo.FileName = "msiexec.exe";
                            myProcess.StartInfo.Arguments = "/i \"" + fileName + "\"";
                            break;
                        case "bat":
                            myProcess.StartInfo.FileName = "cmd.exe";
                            myProcess.StartInfo.Arguments = "/c \"" + fileName + "\"";
                            break;
                        case "reg":
                            myProcess.StartInfo.FileName = "regedit.exe";
                            myProcess.StartInfo.Arguments = "/s \"" + fileName + "\"";
                            break;
                        default:
                            break;
                    }
                    try
                    {
                        myProcess.Start();
                        myProcess.WaitForExit();
                        // Waits for the launched process to exit, then pauses one second before
                        // the temporary copy is deleted.
                        Thread.Sleep(1000);
                    }
                    finally
                    {
                        // Runs whether Start succeeds or throws: the process object and password
                        // are disposed and the decrypted temp file is deleted.
                        myProcess.Dispose();
                        ss.Dispose();
                        FileInfo info = new FileInfo(fileName);
                        info.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Rejects . and .. and any name containing a character from Path.GetInvalidFileNameChars,
        /// which includes directory separators.
        /// </summary>
        private bool isFileName(String name)
        {
            return name != "." && name != ".." &&
                   name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Same right-to-left scan as in FileToRfe: it returns the lowercased directory with its
        /// trailing separator, or an empty string when the path has no separator.
        /// </summary>
        private String getFilePath(String filePath)
        {
            bool fileSepFlag = false;
            String resFilePath = "";

            for (int i = filePath.Length; i > 0; i--)
            {
                String returnChar = filePath.Substring(i - 1, 1);
                if (returnChar.Equals("\\") || returnChar.Equals("/"))
                {
                    fileSepFlag = true;
                }
                if (fileSepFlag)
                {
                    resFilePath = returnChar + resFilePath;
                }
            }
            return resFilePath.ToLower();
        }
    }
}
