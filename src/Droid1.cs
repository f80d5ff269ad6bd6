using System.Globalization;
using System.IO.Ports;
using System;
using System.Windows.Forms;

namespace Boot_Logo_Generator
{
    partial class Droid1
    {
        /// <summary>
        /// ASCII encoding replaces any non-ASCII character with '?'.
        /// </summary>
        public static byte[] ToByteArray(String str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        public static byte[] createD1hmg()
        {
            byte[] buf_1 = SBFCreator.hexloop("4D 75 6C 74 69 2D 49 6E 74 65 72 66 61 63 65");
            byte[] buf_2 = SBFCreator.hexloop("33 2E 35 30");
            byte[] buf_3 = SBFCreator.hexloop("32 2E 30 30");
            string[] formats = { "ddd MMMM dd hh:mm:ss yyyy" };
            DateTime now = DateTime.Now;
            // InvariantInfo keeps English day and month names whatever the machine locale is. hh
            // is a 12-hour clock with no AM/PM marker.
            byte[] buf_4 = ToByteArray(now.ToString(formats[0], DateTimeFormatInfo.InvariantInfo));
            byte[] buf_5 = SBFCreator.hexloop("4D 75 6C 74 69 2D 49 6E 74 65 72 66 61 63 65 20 53 75 70 65 72 20 46 69 6C 65 20 43 53 46");
            byte[] buf_6 = SBFCreator.hexloop("02");
            byte[] buf_7 = SBFCreator.hexloop("02 00 00 FF 03 23 00 00 50 80 FF CF 54 80 FF FF FF FF FF FF FF FF 00 06 01 03 FF FF FF FF 0B BB 00 00 00 2A FF 23 00 00 58 C0 FF FF 5B C0 FF FF FF FF FF FF FF FF 00 16 02 06 FF FF FF FF");
            // Unwritten bytes stay zero, so each field is zero-padded up to the next offset. The
            // last block ends exactly at 830 (768 + 62).
            byte[] buffer_data = new byte[830];

            System.Buffer.BlockCopy(buf_1, 0, buffer_data, 0, 15);
            System.Buffer.BlockCopy(buf_2, 0, buffer_data, 256, 4);
            System.Buffer.BlockCopy(buf_3, 0, buffer_data, 288, 4);
            // Length varies with the month name but stays far below the 128 bytes before offset
            // 448.
            System.Buffer.BlockCopy(buf_4, 0, buffer_data, 320, buf_4.Length);
            System.Buffer.BlockCopy(buf_5, 0, buffer_data, 448, 30);
            System.Buffer.BlockCopy(buf_6, 0, buffer_data, 718, 1);
            System.Buffer.BlockCopy(buf_7, 0, buffer_data, 768, 62);
            return buffer_data;
        }

        public static byte[] createD1RDL3()
        {
            return DroidX.unpackRDL3("RDL3_D1.gz");
        }
    }
}
