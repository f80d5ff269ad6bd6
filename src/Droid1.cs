/*
 * Builds an 830-byte header for a Droid1 image by writing fixed byte strings, parsed by
 * SBFCreator.hexloop, and a current timestamp at fixed offsets in a zeroed buffer. createD1RDL3
 * gets its data from DroidX.unpackRDL3 instead.
 */
using System.Globalization;
using System.IO.Ports;
using System;
using System.Windows.Forms;

namespace Boot_Logo_Generator
{
    partial class Droid1
    {
        /// <summary>
        /// ASCIIEncoding replaces any character outside 7-bit ASCII with '?', so each character
        /// gives exactly one byte.
        /// </summary>
        public static byte[] ToByteArray(String str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        public static byte[] createD1hmg()
        {
            byte[] mulylogo = SBFCreator.hexloop("4D 75 6C 74 69 2D 49 6E 74 65 72 66 61 63 65");
            byte[] mulytb = SBFCreator.hexloop("33 2E 35 30");
            byte[] mulytb2 = SBFCreator.hexloop("32 2E 30 30");
            string[] formats = { "ddd MMMM dd hh:mm:ss yyyy" };
            DateTime now = DateTime.Now;
            // The invariant culture keeps English day and month names, so the length varies only
            // with month names: 24 bytes for May, 30 for September, within the 128 bytes before
            // offset 448.
            byte[] timestamp = ToByteArray(now.ToString(formats[0], DateTimeFormatInfo.InvariantInfo));
            byte[] mulyid = SBFCreator.hexloop("4D 75 6C 74 69 2D 49 6E 74 65 72 66 61 63 65 20 53 75 70 65 72 20 46 69 6C 65 20 43 53 46");
            byte[] motoboot = SBFCreator.hexloop("02");
            byte[] mulydesc = SBFCreator.hexloop("02 00 00 FF 03 23 00 00 50 80 FF CF 54 80 FF FF FF FF FF FF FF FF 00 06 01 03 FF FF FF FF 0B BB 00 00 00 2A FF 23 00 00 58 C0 FF FF 5B C0 FF FF FF FF FF FF FF FF 00 16 02 06 FF FF FF FF");
            // Any byte that no copy writes stays zero.
            byte[] d1blankhmg = new byte[830];

            System.Buffer.BlockCopy(mulylogo, 0, d1blankhmg, 0, 15);
            System.Buffer.BlockCopy(mulytb, 0, d1blankhmg, 256, 4);
            System.Buffer.BlockCopy(mulytb2, 0, d1blankhmg, 288, 4);
            System.Buffer.BlockCopy(timestamp, 0, d1blankhmg, 320, timestamp.Length);
            System.Buffer.BlockCopy(mulyid, 0, d1blankhmg, 448, 30);
            System.Buffer.BlockCopy(motoboot, 0, d1blankhmg, 718, 1);
            // 768 + 62 = 830, so this block ends exactly at the buffer's end.
            System.Buffer.BlockCopy(mulydesc, 0, d1blankhmg, 768, 62);
            return d1blankhmg;
        }

        public static byte[] createD1RDL3()
        {
            return DroidX.unpackRDL3("RDL3_D1.gz");
        }
    }
}
