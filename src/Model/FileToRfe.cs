/*
 * Builds a restricted-file package from one input file: encrypted file contents in <dir><name>.rdc
 * plus an XML descriptor in <dir><name>.rfe. Setting Filepath reads the file and hashes its
 * plaintext straight away. createRfeFile then encrypts the contents with the key and salt text
 * from settings, hashes the ciphertext, and writes both files. In the descriptor the account
 * fields are encrypted and the file fields are plain, and a root checksum covers all of them.
 * RfeToFile has to rebuild that checksum in exactly the same order.
 */
using System;
using System.IO;
using System.Xml;

namespace RFE.Model
{
    public class FileToRfe
    {
        #region "attributes"

        /// <summary>
        /// Settings are read when createRfeFile runs, so a key saved through GuiController before
        /// then takes effect.
        /// </summary>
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

        public FileToRfe(AES aes, BinaryFile bf, MD5Checksum md5)
        {
            _settings = RFE.Properties.Settings.Default;
            _aes = aes;
            _bf = bf;
            _md5 = md5;
        }

        public String Filepath
        {
            get { return _filepath; }
            // Does file I/O: the name, extension, bytes and plaintext MD5 are all fixed here. It
            // must be set before createRfeFile, and setting it again replaces everything.
            set
            {
                _filepath = value;
                _name = getFileName(value);
                _extension = getFileExtension(value);
                _file = _bf.fileToBinary(value);
                _checksum = _md5.ByteToString(_file);
            }
        }

        public String Name
        {
            get { return _name; }
        }

        public String Extension
        {
            get { return _extension; }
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

        public void createRfeFile()
        {
            // The whole plaintext is encrypted with the current settings key. The same key and
            // salt text must be configured wherever the package is executed.
            byte[] efile = _aes.encryptByteToByte(_file, 
                                                  _settings.AesPassword,
                                                  _settings.DerBytes);
            // The hash of the ciphertext is stored as echecksum in the descriptor.
            EChecksum = _md5.ByteToString(efile);
            // The directory and name are lowercased by the helpers. For C:\Tools\Setup.EXE this
            // writes c:\tools\setup.rdc, overwriting any existing file.
            String name = getFilePath(Filepath) + getFileName(Filepath) 
                        + ".rdc";
            _bf.binaryToFile(name, efile);

            XmlDocument xml_doc = new XmlDocument();
            XmlDeclaration xml_declaration = xml_doc.CreateXmlDeclaration("1.0","UTF-8", null);
            xml_doc.AppendChild(xml_declaration);

            XmlElement xml_rfeE = xml_doc.CreateElement("rfe");
            XmlAttribute xml_rfeEAtt = xml_doc.CreateAttribute("checksum");

            // The field order is fixed and RfeToFile repeats it. Changing it makes every existing
            // .rfe fail verification. A null Extension concatenates as empty.
            String strcreatechecksum = User + Password +
                                       Name + Extension +
                                       Checksum + EChecksum;

            // Domain is appended only when set, matching the reader, which decrypts a domain only
            // from a non-empty element.
            if (_domain != null) 
            { 
                strcreatechecksum = strcreatechecksum + Domain; 
            }

            xml_rfeEAtt.Value = _md5.StringToString(strcreatechecksum);
            xml_rfeE.SetAttributeNode(xml_rfeEAtt);
            xml_doc.AppendChild(xml_rfeE);

            XmlElement xml_rfe_accountE = xml_doc.CreateElement("account");
            xml_rfeE.AppendChild(xml_rfe_accountE);

            XmlElement xml_rfe_ac_userE = xml_doc.CreateElement("user");
            // Each account value is encrypted separately and stored as Base64 text.
            XmlText xml_rfe_ac_userT = xml_doc.CreateTextNode(_aes.encryptStringToBase64String(User, 
                                                                                               _settings.AesPassword, 
                                                                                               _settings.DerBytes));
            xml_rfe_ac_userE.AppendChild(xml_rfe_ac_userT);
            xml_rfe_accountE.AppendChild(xml_rfe_ac_userE);

            XmlElement xml_rfe_ac_passwordE = xml_doc.CreateElement("password");
            XmlText xml_rfe_ac_passwordT = xml_doc.CreateTextNode(_aes.encryptStringToBase64String(Password, 
                                                                                                   _settings.AesPassword, 
                                                                                                   _settings.DerBytes));
            xml_rfe_ac_passwordE.AppendChild(xml_rfe_ac_passwordT);
            xml_rfe_accountE.AppendChild(xml_rfe_ac_passwordE);

            // The domain element is written even without a domain and is then left empty;
            // RfeToFile checks for that empty text.
            XmlElement xml_rfe_ac_domainE = xml_doc.CreateElement("domain");
            if (_domain != null)
            {
                XmlText xml_rfe_ac_domainT = xml_doc.CreateTextNode(_aes.encryptStringToBase64String(Domain, 
                                                                                                     _settings.AesPassword, 
                                                                                                     _settings.DerBytes));
                xml_rfe_ac_domainE.AppendChild(xml_rfe_ac_domainT);
            }
            xml_rfe_accountE.AppendChild(xml_rfe_ac_domainE);

            // The name, extension and both checksums are stored in plain text. The reader uses the
            // name to find the .rdc and the extension to pick a launcher.
            XmlElement xml_rfe_fileE = xml_doc.CreateElement("file");
            xml_rfeE.AppendChild(xml_rfe_fileE);

            XmlElement xml_rfe_fi_nameE = xml_doc.CreateElement("name");
            XmlText xml_rfe_fi_nameT = xml_doc.CreateTextNode(Name);
            xml_rfe_fi_nameE.AppendChild(xml_rfe_fi_nameT);
            xml_rfe_fileE.AppendChild(xml_rfe_fi_nameE);

            XmlElement xml_rfe_fi_extensionE = xml_doc.CreateElement("extension");
            XmlText xml_rfe_fi_extensionT = xml_doc.CreateTextNode(Extension);
            xml_rfe_fi_extensionE.AppendChild(xml_rfe_fi_extensionT);
            xml_rfe_fileE.AppendChild(xml_rfe_fi_extensionE);

            XmlElement xml_rfe_fi_checksumE = xml_doc.CreateElement("checksum");
            XmlText xml_rfe_fi_checksumT = xml_doc.CreateTextNode(Checksum);
            xml_rfe_fi_checksumE.AppendChild(xml_rfe_fi_checksumT);
            xml_rfe_fileE.AppendChild(xml_rfe_fi_checksumE);

            XmlElement xml_rfe_fi_echecksumE = xml_doc.CreateElement("echecksum");
            XmlText xml_rfe_fi_echecksumT = xml_doc.CreateTextNode(EChecksum);
            xml_rfe_fi_echecksumE.AppendChild(xml_rfe_fi_echecksumT);
            xml_rfe_fileE.AppendChild(xml_rfe_fi_echecksumE);

            XmlElement xml_rfe_commentsE = xml_doc.CreateElement("comments");
            XmlText xml_rfe_commentsT = xml_doc.CreateTextNode(Comments);
            xml_rfe_commentsE.AppendChild(xml_rfe_commentsT);
            xml_rfeE.AppendChild(xml_rfe_commentsE);

            // Saved beside the .rdc under the same lowercased name, e.g. c:\tools\setup.rfe.
            xml_doc.Save(getFilePath(Filepath) + Name + ".rfe");
        }

        /// <summary>
        /// Scans right to left; from the last separator onward every character is kept.
        /// C:\Tools\Setup.EXE gives c:\tools\ with the trailing separator, and a path without
        /// separators gives an empty string.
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

        /// <summary>
        /// Takes the part after the last separator and drops from its last dot onward. Setup.EXE
        /// gives setup, archive.tar.gz gives archive.tar, and README gives readme.
        /// </summary>
        private String getFileName(String filePath)
        {
            bool extFlag = false;
            String resFileName = "";
            String resFileNameAndExt = "";

            for (int i = filePath.Length; i > 0; i--)
            {
                String returnChar = filePath.Substring(i - 1, 1);
                if (returnChar.Equals("\\") || returnChar.Equals("/"))
                {
                    break;
                }
                else
                {
                    if (extFlag)
                    {
                        resFileName = returnChar + resFileName;
                    }
                    resFileNameAndExt = returnChar + resFileNameAndExt;
                    if (returnChar.Equals("."))
                    {
                        extFlag = true;
                    }
                }
            }
            if (extFlag)
            {
                return resFileName.ToLower();
            }
            return resFileNameAndExt.ToLower();
        }

        /// <summary>
        /// Returns the lowercased text after the last dot of the final path segment, e.g. Setup.EXE
        /// gives exe. Returns null when that segment has no dot.
        /// </summary>
        private String getFileExtension(String filePath)
        {
            String extension = "";
            bool extFlag = false;

            for (int i = filePath.Length; i > 0; i--)
            {
                String retChar = filePath.Substring(i - 1, 1);
                if (retChar.Equals("\\") || retChar.Equals("/"))
                {
                    break;
                }
                if (retChar.Equals("."))
                {
                    extFlag = true;
                    break;
                }
                extension = retChar + extension;
            }

            if (!extFlag)
            {
                return null;
            }
            return extension.ToLower();
        }
    }
}
