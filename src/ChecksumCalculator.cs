/*
 * Computes two checksums over a byte array and writes each result big-endian. sum32 adds every
 * byte into a wrapping 32-bit total. sholes adds little-endian 16-bit words in two alternating
 * lanes and folds them into 16 bits.
 */
namespace Boot_Logo_Generator
{
    internal class ChecksumCalculator
    {
        public static byte[] sum32(byte[] pbData)
        {
            byte[] chkSum = new byte[4];
            long iLen = pbData.Length;
            long offset = 0;
            uint uSum32 = 0;
            int index;

            // Splitting the work into 8000-byte chunks does not change the result, because each
            // byte is still added once and overflow wraps modulo 2^32. For {0x01, 0xFF} the sum is
            // 0x100, which is stored as {00, 00, 01, 00}.
            while (iLen != 0)
            {
                long chunk = iLen > 8000 ? 8000 : iLen;
                iLen -= chunk;

                for (index = 0; index < chunk; index++)
                    uSum32 += pbData[offset + index];

                offset += chunk;
            }

            Store32H(chkSum, uSum32);
            return chkSum;
        }

        public static byte[] sholes(byte[] bytes)
        {
            uint a = 0, b = 0;
            int i;
            for (i = 0; i < bytes.Length - bytes.Length % 4; i += 4)
            {
                a += ((uint)bytes[i + 1] << 8) + bytes[i];
                b += ((uint)bytes[i + 3] << 8) + bytes[i + 2];
            }

            // A tail of 1 to 3 bytes is padded with zeros to a full group of four. For {1, 2, 3}:
            // a = 0x0201 and b = 0x0003, so the result is 0x0204, stored as {02, 04}.
            long tail = bytes.Length - i;
            if (tail > 0)
            {
                byte[] last = new byte[4];
                for (int j = 0; j < 4; j++)
                    last[j] = (j < tail) ? bytes[i + j] : (byte)0;

                a += ((uint)last[1] << 8) + last[0];
                b += ((uint)last[3] << 8) + last[2];
            }

            byte[] chksum = new byte[2];
            Store16H(chksum, (ushort)(a + b + (a >> 16)));
            return chksum;
        }

        public static void Store32H(byte[] pbBuffer, uint uToStore)
        {
            pbBuffer[0x00] = (byte)(uToStore >> 24);
            pbBuffer[0x01] = (byte)((uToStore >> 16) & 0xFF);
            pbBuffer[0x02] = (byte)((uToStore >> 8) & 0xFF);
            pbBuffer[0x03] = (byte)(uToStore & 0xFF);
        }

        public static void Store16H(byte[] pbBuffer, ushort uToStore)
        {
            pbBuffer[0x00] = (byte)(uToStore >> 8);
            pbBuffer[0x01] = (byte)(uToStore & 0xFF);
        }
    }
}
