/*
 * Hashes bytes or strings with MD5 and returns the digest as lowercase hexadecimal text.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace RFE.Model
{
    public class MD5Checksum
    {
        public MD5Checksum()
        {
        }

        public String ByteToString(byte[] byteArray)
        {
            MD5 md5 = MD5.Create();
            byte[] hash = md5.ComputeHash(byteArray);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                // x2 keeps leading zeros, so the 16-byte digest becomes 32 characters.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        public String StringToString(String str)
        {
            // Strings are hashed as their UTF-16 little-endian bytes.
            return ByteToString(System.Text.Encoding.Unicode.GetBytes(str));
        }
    }
}
