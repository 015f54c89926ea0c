/*
 * Names the read, write and AES steps that the status display reports.
 */
namespace RFE.Model
{
    public class ModelDefines
    {
        public enum Operation
        {
            BINARY_READ,
            BINARY_WRITE,
            AES_ENCRYPT,
            AES_DECRYPT
        }
    }
}
