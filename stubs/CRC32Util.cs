// Stand-in for the uploader library's CRC-32 helper; the hashing is System.IO.Hashing's.
using System.IO.Hashing;

namespace com.hp.btb.cee.util
{
    public class CRC32Util
    {
        /// <summary>The standard CRC-32 of the bytes.</summary>
        public long getCRC32(byte[] data)
        {
            return Crc32.HashToUInt32(data);
        }
    }
}
