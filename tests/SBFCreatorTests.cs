/*
 * Writes a 480 x 182 24-bit bitmap to a temporary file, feeds it to SBFCreator.CreateSBF for
 * device kinds 1 and 2, and checks the output's length, its header against the Droid1 or DroidX
 * template, its image block and its checksums. Every test gets a fresh instance, so each builds
 * its own bitmap and Dispose deletes it.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Boot_Logo_Generator.Tests
{
    public class SBFCreatorTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates the empty file that the constructor then overwrites.
        /// </summary>
        private readonly string bmp = Path.GetTempFileName();

        public SBFCreatorTests()
        {
            // A 480 x 182, 24-bit bitmap: rows bottom-up, pixels B, G, R; the pixel at column x of
            // top-down row y has R = x % 256, G = y, B = (x + y) % 256.
            using (BinaryWriter writer = new BinaryWriter(File.Create(bmp)))
            {
                // File size 262134 is the 54-byte header plus 262080 pixel bytes (480 * 182 * 3);
                // 54 is the pixel data offset and 40 the info header size.
                writer.Write(new byte[] { (byte)'B', (byte)'M' });
                foreach (int value in new[] { 262134, 0, 54, 40, 480, 182 })
                    writer.Write(value);
                writer.Write((short)1);
                writer.Write((short)24);
                foreach (int value in new[] { 0, 262080, 2835, 2835, 0, 0 })
                    writer.Write(value);
                // Each row is 1440 bytes, a multiple of four, so no row padding is written.
                for (int y = 181; y >= 0; y--)
                    for (int x = 0; x < 480; x++)
                        writer.Write(new byte[] { (byte)((x + y) % 256), (byte)y, (byte)(x % 256) });
            }
        }

        public void Dispose()
        {
            File.Delete(bmp);
        }

        private static byte[] Slice(byte[] data, int offset, int count)
        {
            return data.Skip(offset).Take(count).ToArray();
        }

        // The header's bytes 320 to 447 hold the time it was made, so they are left out.
        private static void AssertHeader(byte[] hmg, byte[] sbf)
        {
            // Together the two slices cover the first 830 bytes, so both arrays must be at least
            // that long.
            Assert.Equal(Slice(hmg, 0, 320), Slice(sbf, 0, 320));
            Assert.Equal(Slice(hmg, 448, 382), Slice(sbf, 448, 382));
        }

        [Fact]
        public void Droid1SbfCarriesHeaderImageAndChecksums()
        {
            // The third argument is the background colour, which replaces the first pixel.
            byte[] sbf = SBFCreator.CreateSBF(1, bmp, new byte[] { 10, 20, 30 });

            Assert.Equal(578428, sbf.Length);
            AssertHeader(Droid1.createD1hmg(), sbf);

            // Top-down, left-to-right R, G, B; the first pixel is the background colour, then
            // 0xFF padding to 262144 bytes.
            byte[] expected = Enumerable.Repeat((byte)0xFF, 262144).ToArray();
            for (int y = 0; y < 182; y++)
                for (int x = 0; x < 480; x++)
                {
                    // Pixel (x, y) starts at byte (y * 480 + x) * 3, so the 262080 pixel bytes
                    // leave 64 bytes of 0xFF padding.
                    int at = (y * 480 + x) * 3;
                    expected[at] = (byte)(x % 256);
                    expected[at + 1] = (byte)y;
                    expected[at + 2] = (byte)((x + y) % 256);
                }
            expected[0] = 10;
            expected[1] = 20;
            expected[2] = 30;
            // The image block starts at offset 316272 and is followed by its sum32 at 578416.
            byte[] image = Slice(sbf, 316272, 262144);
            Assert.Equal(expected, image);

            Assert.Equal(ChecksumCalculator.sum32(image), Slice(sbf, 578416, 4));
            byte[] sholes = ChecksumCalculator.sholes(image);
            // The header stores the sholes checksum low byte first, the reverse of the order
            // sholes returns.
            Assert.Equal(new[] { sholes[1], sholes[0] }, Slice(sbf, 830, 2));
        }

        [Fact]
        public void DroidXSbfCarriesDroidXHeaderAndLoaderAddress()
        {
            byte[] sbf = SBFCreator.CreateSBF(2, bmp, new byte[] { 10, 20, 30 });

            Assert.Equal(578428, sbf.Length);
            AssertHeader(DroidX.createDXhmg(), sbf);
            // The DroidX output has fixed bytes at 843 to 850 and at 316268 to 316271, just before
            // the image block.
            Assert.Equal(new byte[] { 0x00, 0x04, 0xD0, 0x00, 0x82, 0x00, 0x00, 0x00 }, Slice(sbf, 843, 8));
            Assert.Equal(new byte[] { 0xB0, 0x80, 0x00, 0x00 }, Slice(sbf, 316268, 4));
        }
    }
}
