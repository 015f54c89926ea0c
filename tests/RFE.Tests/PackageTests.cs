/*
 * Tests packaging end to end. Each test copies the Tool program into a fresh temporary folder and
 * packs it. It then reads the .rdc and .rfe files that packing writes, or opens the package
 * through a second controller. xUnit builds a new instance for each test, so every test starts
 * with the constructor's key, salt and redirected TEMP folder, and Dispose removes the folder
 * afterwards.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using RFE.Controller;
using RFE.Model;
using RFE.View;
using Xunit;

namespace RFE.Tests
{
    public class PackageTests : IDisposable
    {
        readonly String _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly GuiController _creator = new GuiController(new MainFrame());
        readonly AES _aes = new AES();
        readonly MD5Checksum _md5 = new MD5Checksum();

        public PackageTests()
        {
            Directory.CreateDirectory(_dir + "/temp");
            // TEMP points into the test folder, so the unpacked program and its .ran marker land
            // where the tests can see them.
            Environment.SetEnvironmentVariable("TEMP", _dir + "/temp");
            // Decrypt and the first test rely on this key and salt.
            _creator.setAESKey("first key");
            _creator.setDerBytes("first salt");
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        byte[] Pack(String domain)
        {
            // Tool.exe must sit beside the test assembly, and File.Copy throws if tool.exe already
            // exists, so Pack runs once per test.
            File.Copy(AppDomain.CurrentDomain.BaseDirectory + "/Tool.exe", _dir + "/tool.exe");
            _creator.fileToRfe("admin", "secret", domain, _dir + "/tool.exe", "notes");
            return File.ReadAllBytes(_dir + "/tool.exe");
        }

        void Open()
        {
            // A controller given a path, as in Program.Main's argument mode, opens that package;
            // the asserts after Open expect its work to be finished.
            new GuiController(new ProgressDialog(), _dir + "/tool.rfe").executeRfeFile();
        }

        String Decrypt(XmlDocument ticket, String xpath)
        {
            return _aes.decryptBase64StringToString(ticket.SelectSingleNode(xpath).InnerText, "first key", "first salt");
        }

        [Fact]
        public void CreatesRdcAndTicketBesideTheFile()
        {
            byte[] program = Pack("corp");
            byte[] rdc = File.ReadAllBytes(_dir + "/tool.rdc");
            XmlDocument ticket = new XmlDocument();
            ticket.Load(_dir + "/tool.rfe");

            Assert.Equal(program, _aes.decryptByteToByte(rdc, "first key", "first salt"));
            Assert.Equal("admin", Decrypt(ticket, "/rfe/account/user"));
            Assert.Equal("secret", Decrypt(ticket, "/rfe/account/password"));
            Assert.Equal("corp", Decrypt(ticket, "/rfe/account/domain"));
            // The user name must not appear in plain text anywhere in the ticket.
            Assert.DoesNotContain("admin", ticket.OuterXml);
            Assert.Equal("tool", ticket.SelectSingleNode("/rfe/file/name").InnerText);
            Assert.Equal("exe", ticket.SelectSingleNode("/rfe/file/extension").InnerText);
            Assert.Equal(_md5.ByteToString(program), ticket.SelectSingleNode("/rfe/file/checksum").InnerText);
            Assert.Equal(_md5.ByteToString(rdc), ticket.SelectSingleNode("/rfe/file/echecksum").InnerText);
            Assert.Equal("notes", ticket.SelectSingleNode("/rfe/comments").InnerText);
            // The root checksum hashes, in this order, the user, password, name, extension, both
            // file checksums and the domain.
            Assert.Equal(_md5.StringToString("admin" + "secret" + "tool" + "exe" + _md5.ByteToString(program)
                                             + _md5.ByteToString(rdc) + "corp"),
                         ticket.DocumentElement.GetAttribute("checksum"));
        }

        [Fact]
        public void NextPackageIsEncryptedWithTheKeySet()
        {
            _creator.setAESKey("second key");
            _creator.setDerBytes("second salt");
            byte[] program = Pack(null);
            byte[] rdc = File.ReadAllBytes(_dir + "/tool.rdc");

            Assert.Equal("second key", _creator.getAESKey());
            Assert.Equal(program, _aes.decryptByteToByte(rdc, "second key", "second salt"));
            // The old key must now fail, which shows the key change took effect.
            Assert.Throws<CryptographicException>(() => _aes.decryptByteToByte(rdc, "first key", "first salt"));
        }

        [Fact]
        public void OpensPackageAndRunsItsProgram()
        {
            Pack(null);
            Open();

            Assert.True(File.Exists(_dir + "/temp/tool.exe.ran"));
            // Only the marker remains, because the unpacked copy is gone after the run.
            Assert.False(File.Exists(_dir + "/temp/tool.exe"));
        }

        [Fact]
        public void RefusesBrokenPackages()
        {
            Pack("corp");
            String ticket = File.ReadAllText(_dir + "/tool.rfe");

            // The extension is part of the root checksum, so the edited ticket gets nothing
            // unpacked into TEMP.
            File.WriteAllText(_dir + "/tool.rfe", ticket.Replace("<extension>exe<", "<extension>bat<"));
            Open();
            Assert.Empty(Directory.GetFiles(_dir + "/temp"));

            File.WriteAllText(_dir + "/tool.rfe", ticket);
            File.Delete(_dir + "/tool.rdc");
            // Without the .rdc file, opening throws rather than running anything.
            Assert.Throws<FileNotFoundException>(() => Open());

            _creator.setAESKey("other key");
            // The ticket was encrypted under the first key, so decryption fails with the new one.
            Assert.Throws<CryptographicException>(() => Open());

            File.Copy(_dir + "/tool.exe", _dir + "/tool.txt");
            // This package is written under the current key, so the failure that follows comes
            // after decryption, on the .txt file, and TEMP stays empty.
            _creator.fileToRfe("admin", "secret", null, _dir + "/tool.txt", "notes");
            Assert.Throws<InvalidOperationException>(() => Open());
            Assert.Empty(Directory.GetFiles(_dir + "/temp"));
        }
    }
}
