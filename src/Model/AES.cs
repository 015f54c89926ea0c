/*
 * Encrypts and decrypts byte arrays and strings with Rijndael, using a key and IV derived from a
 * password and optional salt text. Both directions push the data through a CryptoStream one byte
 * at a time over an in-memory buffer and raise EventAesProgress as they go, with a final 100 at
 * the end. The string helpers pair UTF-16 text with Base64, so a value encrypted by one helper is
 * recovered only by the other with the same password and salt text.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace RFE.Model
{
    public class AES
    {
        /// <summary>
        /// position is a rough percentage and operation is a ModelDefines.Operation value cast to
        /// int.
        /// </summary>
        public delegate void DelegateAesProgress(int position, int operation);
        public event DelegateAesProgress EventAesProgress;

        public AES()
        {
        }

        public byte[] encryptByteToByte(byte[] byteArray, 
                                        String password, 
                                        String derBytes)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            // Default salt used when derBytes is empty. derBytes must not be null, because its
            // Length is read.
            byte[] Salt = new Byte[] { 0x00, 0x00, 0x00, 0x00, 
                                       0x00, 0x00, 0x00, 0x00, 
                                       0x00, 0x00, 0x00, 0x00, 
                                               0x00, 0x00, 0x00, 0x00, 
                                               0x00, 0x00, 0x00, 0x00, 
                                               0x00, 0x00, 0x00, 0x00, 
                                               0x00, 0x00, 0x00, 0x00, 
                                               0x00, 0x00, 0x00, 0x00 };
            if (derBytes.Length != 0)
            {
                Salt = System.Text.Encoding.Unicode.GetBytes(derBytes);
            }

            // Key and IV come from one derivation stream: the first 32 bytes, then the next 16.
            // Decryption must request them in the same order with the same password and salt, or
            // it gets different values.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(password, Salt);

            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            CryptoStream cs = new CryptoStream(ms,
                                               alg.CreateEncryptor(),
                                               CryptoStreamMode.Write);
            int noOfBytes = byteArray.Length;
            // With 1000 bytes the divisor is 10, so events fire at i = 10, 20 … 990 with positions
            // 1 … 99. Under 100 bytes the divisor is 0 and only the final 100 is sent. With 150
            // bytes the divisor is 1 and positions run past 100, up to 149.
            int noOfBytesInPercent = noOfBytes/100;
            for (int i = 0; i < noOfBytes; i++)
            {
                cs.WriteByte(byteArray[i]);
                if (EventAesProgress != null && i!=0 && noOfBytesInPercent != 0 && i % noOfBytesInPercent == 0)
                {
                    EventAesProgress(i / noOfBytesInPercent, (int)ModelDefines.Operation.AES_ENCRYPT);
                }
            }

            // Always sent once, even for an empty array, so listeners see the stage end.
            if (EventAesProgress != null)
            {
                EventAesProgress(100, (int)ModelDefines.Operation.AES_ENCRYPT);
            }

            // Closing flushes the final padded block into ms; reading ms before this would drop
            // the last block.
            cs.Close();
            return ms.ToArray();
        }


        /// <summary>
        /// Unicode here means UTF-16, matching the decoding in decryptBase64StringToString.
        /// </summary>
        public String encryptStringToBase64String(String str, 
                                                  String password, 
                                                  String derBytes)
        {
            byte[] strToByte = System.Text.Encoding.Unicode.GetBytes(str);
            return Convert.ToBase64String(encryptByteToByte(strToByte, 
                                                            password, 
                                                            derBytes));
        }

        public byte[] decryptByteToByte(byte[] byteArray, 
                                        String password, 
                                        String derBytes)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            byte[] Salt = new Byte[] { 0x00, 0x00, 0x00, 0x00, 
                                       0x00, 0x00, 0x00, 0x00, 
                                       0x00, 0x00, 0x00, 0x00, 
                                                   0x00, 0x00, 0x00, 0x00, 
                                                   0x00, 0x00, 0x00, 0x00, 
                                                   0x00, 0x00, 0x00, 0x00, 
                                                   0x00, 0x00, 0x00, 0x00, 
                                                   0x00, 0x00, 0x00, 0x00 };
            if (derBytes.Length != 0)
            {
                Salt = System.Text.Encoding.Unicode.GetBytes(derBytes);
            }
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(password, Salt);

            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            // Same derivation and loop as encryption, but writing through a decryptor, so ms
            // receives the plaintext.
            CryptoStream cs = new CryptoStream(ms,
                                               alg.CreateDecryptor(),
                                               CryptoStreamMode.Write);
            int noOfBytes = byteArray.Length;
            int noOfBytesInPercent = noOfBytes / 100;
            for (int i = 0; i < noOfBytes; i++)
            {
                cs.WriteByte(byteArray[i]);
                if (EventAesProgress != null && i != 0 && noOfBytesInPercent != 0 && i % noOfBytesInPercent == 0)
                {
                    EventAesProgress(i / noOfBytesInPercent, 
                                     (int)ModelDefines.Operation.AES_DECRYPT);
                }
            }
            if (EventAesProgress != null)
            {
                EventAesProgress(100, (int)ModelDefines.Operation.AES_DECRYPT);
            }
            // The final block and its padding are processed on Close. A wrong key or salt usually
            // surfaces here as a CryptographicException, which the progress dialog reports.
            cs.Close();
            return ms.ToArray();
        }

        /// <summary>
        /// Inverse of encryptStringToBase64String: Base64 text to ciphertext bytes, decryption,
        /// then UTF-16 decoding.
        /// </summary>
        public String decryptBase64StringToString(String base64str, 
                                                  String password, 
                                                  String derBytes)
        {
            byte[] base64StrToByte = Convert.FromBase64String(base64str);
            byte[] decryptedBase64StrToByte = 
                   decryptByteToByte(base64StrToByte, password, derBytes);
            return System.Text.Encoding.Unicode.GetString(decryptedBase64StrToByte);
        }
    }
}
