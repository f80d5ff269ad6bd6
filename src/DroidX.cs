using System;
using System.Text;
using System.Globalization;

namespace Boot_Logo_Generator
{
    partial class DroidX
    {
        /// <summary>
        /// Encodes as ASCII, so any character outside that range becomes a question mark byte; the
        /// timestamp built below stays within it.
        /// </summary>
        public static byte[] ToByteArray(string str)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Returns a new 0x33E-byte (830) array, so every byte not written by the copies below
        /// stays zero and pads each field out to the next offset.
        /// </summary>
        public static byte[] createDXhmg()
        {
            Byte[] mulylogo = SBFCreator.hexloop("4D 75 6C 74 69 2D 49 6E 74 65 72 66 61 63 65");
            Byte[] mulytb = SBFCreator.hexloop("33 2E 35 30");
            Byte[] mulytb2 = SBFCreator.hexloop("32 2E 30 30");
            Byte[] mulyid = SBFCreator.hexloop("41 6E 64 72 6F 69 64 20 4D 75 6C 74 69 2D 49 6E 74 65 72 66 61 63 65 20 53 75 70 65 72 20 46 69 6C 65 20 43 53 46");
            Byte[] motoboot = SBFCreator.hexloop("02");
            Byte[] motoram = SBFCreator.hexloop("01");
            Byte[] mulydesc = SBFCreator.hexloop("02 00 00 FF 03 23 00 00 00 82 FF CF 04 82 FF FF FF FF FF FF FF FF 00 32 06 03 FF FF FF FF 66 A7 00 00 00 2A FF 23 00 00 80 B0 FF FF 83 B0 FF FF FF FF FF FF FF FF 00 32 06 06 FF FF FF FF");

            var currenttime = DateTime.Now;
            string[] formats = { "ddd MMMM dd hh:mm:ss yyyy" };
            // Invariant culture keeps day and month names in English whatever the locale, and hh
            // gives a 12-hour clock with no AM/PM. A September date gives 3+1+9+1+2+1+8+1+4 = 30
            // bytes, well inside the 128 bytes before 0x1C0.
            var timestamp = ToByteArray(currenttime.ToString(formats[0], DateTimeFormatInfo.InvariantInfo));

            // Filling the DroidX header with all the data it needs
            byte[] dxblankhmg = new byte[0x33E];

            System.Buffer.BlockCopy(mulylogo, 0, dxblankhmg, 0x00, 15);
            System.Buffer.BlockCopy(mulytb, 0, dxblankhmg, 0x100, 4);
            System.Buffer.BlockCopy(mulytb2, 0, dxblankhmg, 0x120, 4);
            System.Buffer.BlockCopy(timestamp, 0, dxblankhmg, 0x140, timestamp.Length);
            System.Buffer.BlockCopy(mulyid, 0, dxblankhmg, 0x1C0, 38);
            System.Buffer.BlockCopy(motoboot, 0, dxblankhmg, 0x2CE, 1);
            System.Buffer.BlockCopy(motoram, 0, dxblankhmg, 0x2DE, 1);
            // 0x300 plus 62 is exactly 0x33E, so this field ends on the array's last byte.
            System.Buffer.BlockCopy(mulydesc, 0, dxblankhmg, 0x300, 62);

            return dxblankhmg;
        }
    }
}
