/*
 * Computes the standard reflected CRC-32 of a byte array inside the constructor and exposes the
 * result only as an uppercase hex string.
 */
using System;

namespace BraveNo
{
    public class Crc32
    {
        private UInt32[] table;
        public string CRCString;
        
        public Crc32(Byte[] bytes)
        {
            UInt32 polynomial = 0xedb88320;

            table = new UInt32[256];
            UInt32 temp = 0;
            // Each entry is the remainder of one byte value after eight shift-and-xor steps, so
            // the main loop can then consume a whole byte per lookup.
            for (UInt32 i = 0; i < table.Length; ++i)
            {
                temp = i;
                for (int j = 8; j > 0; --j)
                {
                    if ((temp & 1) == 1)
                    {
                        temp = (temp >> 1) ^ polynomial;
                    }
                    else
                    {
                        temp >>= 1;
                    }
                }
                table[i] = temp;
            }
            
            UInt32 crc = 0xffffffff;
            for (int i = 0; i < bytes.Length; ++i)
            {
                byte index = (byte)(((crc) & 0xff) ^ bytes[i]);
                crc = (crc >> 8) ^ table[index];
            }
            // The final inversion undoes the all-ones start; {0:X} drops leading zeros, so empty
            // input gives "0".
            CRCString = String.Format("{0:X}", ~crc);
        }
    }
}
