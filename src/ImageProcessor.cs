/*
 * Converts a bitmap file into a 262144-byte raw pixel block, treating the data as 182 rows of 480
 * three-byte pixels. formatImage reads the file, stamps the background colour into one pixel,
 * copies the 262080 bytes after the 54-byte header, runs mirrorImage and then flipImage, and pads
 * the result with 0xFF.
 */
using System;
using System.IO;
using System.Globalization;

namespace Boot_Logo_Generator
{
    class ImageProcessor
    {
        public static byte[] formatImage(string BMPfile, byte[] backColor)
        {
            using (FileStream fs = new FileStream(BMPfile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                byte[] normalImage = new byte[fs.Length];
                fs.Read(normalImage, 0, Convert.ToInt32(fs.Length));
                // File byte 260694 is pixel offset 260640 = 181 × 1440, the first pixel of the
                // last stored row. The colour is written in reverse, so after both passes the
                // output starts with backColor[0], [1], [2].
                normalImage[260694] = backColor[2];
                normalImage[260695] = backColor[1];
                normalImage[260696] = backColor[0];
                byte[] pixelData = new byte[262080];
                // The file must hold at least 262134 bytes (54 + 262080), or this copy throws.
                Buffer.BlockCopy(normalImage, 54, pixelData, 0, 262080);
                byte[] mirroredImage = mirrorImage(pixelData);
                byte[] flippedImage = flipImage(mirroredImage);
                byte[] finalImage = new byte[262144];
                Buffer.BlockCopy(flippedImage, 0, finalImage, 0, 262080);
                // The last 64 bytes are set to 255, filling the block out to 262144.
                for (int i = 262080; i < 262144; i++)
                {
                    finalImage[i] = byte.Parse("ff", NumberStyles.HexNumber);
                }
                return finalImage;
            }
            
        }
        private static byte[] flipImage(byte[] imageIN)
        {
            byte[] imageOUT = new byte[262080];
            //262080
            for (int i = 0; i <= 262079; i++)
            {
                imageOUT[i] = imageIN[262079 - i];
            }
            return imageOUT;
        }
        /// <summary>
        /// Reverses the 480 pixels in each 1440-byte row but keeps each pixel's three bytes in
        /// order. Combined with flipImage's full reversal, the net effect reverses the row order
        /// and each pixel's byte order but leaves left-to-right pixel order unchanged.
        /// </summary>
        private static byte[] mirrorImage(byte[] imageIN)
        {
            byte[] imageOUT = new byte[262080];
            int currentByte=0;
            for (int v = 1; v <= 182; v++)
            {
                int vStart = (v - 1) * 480 * 3;
                for (int h = 480; h >= 1; h--)
                {
                    int hStart = (h-1) * 3;
                    for (int i = 1; i <= 3; i++)
                    {
                        int cByte = vStart + hStart + i-1;
                        imageOUT[currentByte] = imageIN[cByte];
                        currentByte++;
                    }
                }
            }
            return imageOUT;
        }
    }
}
