/*
 * Reads a whole file into a byte array and writes a byte array out to a file, a byte at a time.
 * Both directions raise EventBinaryProgress using the same percentage scheme as AES, ending with a
 * final 100. The events carry the read or write operation code so one handler can tell the stages
 * apart.
 */
using System;
using System.IO;

namespace RFE.Model
{
    public class BinaryFile
    {
        public delegate void DelegateBinaryProgress(int position, int operation);
        public event DelegateBinaryProgress EventBinaryProgress;

        public BinaryFile()
        {
        }

        /// <summary>
        /// Buffers the entire file in memory; the array length is the file length at open time.
        /// </summary>
        public byte[] fileToBinary(String filePath)
        {
            FileStream fs;
            byte[] buffer = null;
            fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            buffer = new byte[fs.Length];
            BinaryReader br = new BinaryReader(fs);
            int noOfBytes = (int)fs.Length;
            // The progress divisor is length/100, so files under 100 bytes only report the final
            // 100. Larger files can report positions slightly above 100 when the length isn't a
            // multiple of 100.
            int noOfBytesInPercent = noOfBytes / 100;
            for (int i = 0; i < noOfBytes; i++)
            {
                buffer[i] = br.ReadByte();
                if (EventBinaryProgress != null && i != 0 && noOfBytesInPercent != 0 && i % noOfBytesInPercent == 0)
                {
                    EventBinaryProgress(i / noOfBytesInPercent, 
                                        (int)ModelDefines.Operation.BINARY_READ);
                }
            }

            if (EventBinaryProgress != null)
            {
                EventBinaryProgress(100, (int)ModelDefines.Operation.BINARY_READ);
            }

            br.Close();
            fs.Close();

            return buffer;
        }

        public void binaryToFile(String filePath, byte[] binaryData)
        {
            // FileMode.Create overwrites any existing file at filePath.
            FileStream fs = new FileStream(filePath, 
                                           FileMode.Create, 
                                           FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(fs);
            try
            {
                int noOfBytes = binaryData.Length;
                int noOfBytesInPercent = noOfBytes / 100;
                for (int i = 0; i < noOfBytes; i++)
                {
                    bw.Write(binaryData[i]);
                    if (EventBinaryProgress != null && i != 0 && noOfBytesInPercent != 0 && i % noOfBytesInPercent == 0)
                    {
                        EventBinaryProgress(i / noOfBytesInPercent, 
                                            (int)ModelDefines.Operation.BINARY_WRITE);
                    }
                }

                if (EventBinaryProgress != null)
                {
                    EventBinaryProgress(100, (int)ModelDefines.Operation.BINARY_WRITE);
                }
            }
            finally
            {
                // Closed in finally so the file handle is released even when a write throws.
                bw.Close();
                fs.Close();
            }
        }
    }
}
