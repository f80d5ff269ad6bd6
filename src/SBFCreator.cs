/*
 * Assembles a fixed 578428-byte buffer from a converted bitmap, two checksums of it, per-phone
 * header and loader bytes, and short hex constants. CreateSBF converts the bitmap through
 * ImageProcessor.formatImage and computes both checksums over the result with ChecksumCalculator.
 * It then parses its constants from hex text via hexloop, picks the per-phone arrays by the phone
 * argument, and copies every piece to a fixed offset.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

namespace Boot_Logo_Generator
{
    class SBFCreator
    {
        //1 for droid 1
        //2 Droid X

        
        public static byte[] hexloop(string hex)
        {
            string[] splitString = hex.Split(' ');
            byte[] temporary = new byte[splitString.Count()];

            for (int i = 0; i < splitString.Count(); i = i + 1)
            {
                try
                {
                    temporary[i] = byte.Parse(splitString[i], NumberStyles.HexNumber);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception message: " + ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            
            return temporary;
        }
        /// <summary>
        /// Returns count bytes of 255. A count of zero gives an empty array, and a negative count
        /// throws.
        /// </summary>
        public static byte[] generateFFs(int count)
        {
            byte[] finalArray = new byte[count];
            for (int i = 0; i < count; i++)
            {
                finalArray[i] = byte.Parse("ff", NumberStyles.HexNumber);
            }
            return finalArray;
        }
        /// <summary>
        /// A phone value of 1 or 2 selects the per-phone pieces. Any other value leaves them null,
        /// so the first BlockCopy throws ArgumentNullException.
        /// </summary>
        public static byte[] CreateSBF(int phone, string curFile, byte[] backColor)
        {
            byte[] ImageBytes = ImageProcessor.formatImage(curFile, backColor);
            byte[] checksum = ChecksumCalculator.sholes(ImageBytes);
            byte[] fourbyte = hexloop("02 00 00 00 00 00 03 02 01");
            byte[] finalbyte = hexloop("03 02 02 00 00 00 00 03");
            byte[] eighteight = hexloop("08 00");
            byte[] zerofour = hexloop("00 04 D0 00");
            byte[] fourzero = hexloop("00 04 00 00");
            byte[] imageSum = ChecksumCalculator.sum32(ImageBytes);

            byte[] rdl3 = null;
            byte[] hmg = null;
            byte[] zeros = null;
            byte[] raw = null;
            byte[] blockstart = null;

            if (phone == 1)
            {
                rdl3 = Droid1.createD1RDL3();
                hmg = Droid1.createD1hmg();
                zeros = hexloop("00 80 50 00 00");
                raw = hexloop("C0 58 00 00");
                blockstart = hexloop("04 41 9F 5D");
            }
            else if (phone == 2)
            {
                rdl3 = DroidX.createDXRDL3();
                hmg = DroidX.createDXhmg();
                zeros = hexloop("00 82 00 00 00");
                raw = hexloop("B0 80 00 00");
                blockstart = hexloop("04 35 D1 C7");
            }

            // Layout: 830-byte header, 2-byte checksum, 315392-byte RDL3 loader, then the
            // 262144-byte image from offset 316272 and a 4-byte sum at 578416; 578420 + 8 =
            // 578428.
            byte[] SBF = new byte[578428];
            Buffer.BlockCopy(hmg, 0, SBF, 0, 830);
            // The two checksum bytes go in swapped order, index 1 before index 0.
            SBF[830] = checksum[1];
            SBF[831] = checksum[0];
            SBF[832] = eighteight[0];
            SBF[833] = eighteight[1];
            Buffer.BlockCopy(fourbyte, 0, SBF, 834, 9);
            Buffer.BlockCopy(zerofour, 0, SBF, 843, 4);
            Buffer.BlockCopy(zeros, 0, SBF, 846, 4);
            // rdl3 needs at least 315392 bytes and fills offsets 851 through 316242, so blockstart
            // follows directly at 316243.
            Buffer.BlockCopy(rdl3, 0, SBF, 851, 315392);
            Buffer.BlockCopy(blockstart, 0, SBF, 316243, 4);
            Buffer.BlockCopy(finalbyte, 0, SBF, 316247, 8);
            Buffer.BlockCopy(fourbyte, 0, SBF, 316255, 9);
            Buffer.BlockCopy(fourzero, 0, SBF, 316264, 4);
            Buffer.BlockCopy(raw, 0, SBF, 316268, 4);
            Buffer.BlockCopy(ImageBytes, 0, SBF, 316272, 262144);
            // imageSum was computed over the same 262144 bytes, including the 0xFF padding, and
            // sits directly after them.
            Buffer.BlockCopy(imageSum, 0, SBF, 578416, 4);
            // The same eight-byte sequence written at 316247 closes the buffer, ending at offset
            // 578427.
            Buffer.BlockCopy(finalbyte, 0, SBF, 578420, 8);
            return SBF;
        }
        
    }
}
