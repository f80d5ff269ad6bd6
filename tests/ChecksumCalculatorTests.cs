/*
 * Checks ChecksumCalculator's two checksums against sums worked out by hand on small and long byte
 * arrays.
 */
using Xunit;

namespace Boot_Logo_Generator.Tests
{
    public class ChecksumCalculatorTests
    {
        [Fact]
        public void SholesAddsWordPairsAndZeroPadsAShortLastGroup()
        {
            // Byte pairs are read low byte first, so 01 02 and 03 04 give 0x0201 + 0x0403 =
            // 0x0604, returned high byte first.
            Assert.Equal(new byte[] { 0x06, 0x04 }, ChecksumCalculator.sholes(new byte[] { 1, 2, 3, 4 }));
            // The short group 05 gives a = 0x0201 + 0x0005, b = 0x0403.
            Assert.Equal(new byte[] { 0x06, 0x09 }, ChecksumCalculator.sholes(new byte[] { 1, 2, 3, 4, 5 }));
        }

        [Fact]
        public void Sum32AddsEveryByteAcrossChunks()
        {
            // The result comes back as four bytes, most significant first.
            byte[] data = new byte[20001];
            for (int i = 0; i < data.Length; i++)
                data[i] = 0xFF;

            // 20001 * 255 = 5100255 = 0x004DD2DF
            Assert.Equal(new byte[] { 0x00, 0x4D, 0xD2, 0xDF }, ChecksumCalculator.sum32(data));
        }
    }
}
