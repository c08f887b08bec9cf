namespace GalroNia
{
    // Calculate the CRC32 of a byte array and keep it as a hexadecimal string
    public class Crc32
    {
        uint[] table;
        public string CRCString;

        /// <summary>
        /// Standard reflected CRC-32 with initial value 0xFFFFFFFF and final inversion; the table
        /// is rebuilt on every instance.
        /// </summary>
        public Crc32(byte[] bytes)
        {
            // Build the lookup table with the reversed polynomial
            uint poly = 0xEDB88320;
            table = new uint[256];
            uint temp = 0;
            for (uint i = 0; i < table.Length; i++)
            {
                temp = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((temp & 1) == 1)
                    {
                        temp = (temp >> 1) ^ poly;
                    }
                    else
                    {
                        temp >>= 1;
                    }
                }
                table[i] = temp;
            }

            // Run all the bytes through the table
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i < bytes.Length; i++)
            {
                // The low byte of the running CRC xored with the input byte selects the table
                // entry.
                byte index = (byte)((crc & 0xFF) ^ bytes[i]);
                crc = (crc >> 8) ^ table[index];
            }

            // "X" drops leading zeros, so a CRC of 0x0000ABCD gives "ABCD", not "0000ABCD";
            // compare strings with that in mind.
            CRCString = string.Format("{0:X}", ~crc);
        }
    }
}
