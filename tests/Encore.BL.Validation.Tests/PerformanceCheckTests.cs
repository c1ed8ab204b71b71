/*
 * Tests DevicePerformanceCheckValidator on performance-check codes built by Code. Each code is a
 * payload plus a trailing sum byte, and each byte is XORed with 0x5A and written as hex. Check
 * builds a check with a given number of valid codes, all in run 7. Other tests break single codes,
 * or change the count, and read the keys, including the single outer result with nested per-code
 * keys.
 */
using System;
using System.Linq;
using Encore.DataContainers;
using Zentevik.Obtedex.TherapyDataContainers.PerformanceCheck;
using Xunit;

namespace Encore.BL.Validation.Tests
{
    public class PerformanceCheckTests
    {
        /// <summary>
        /// A code in the stand-in's format: the payload, then the sum of its bytes, each byte
        /// XOR 0x5A as two hex digits.
        /// </summary>
        private static string Code(params byte[] payload)
        {
            // Example: payload 7, 0, 200, 100 sums to 307, and 307 modulo 256 is 51. The appended
            // byte is 51, and each byte is then masked, so 7 becomes 5D.
            byte[] raw = payload.Append((byte)payload.Sum(b => b)).ToArray();
            return string.Concat(raw.Select(b => (b ^ 0x5A).ToString("X2")));
        }

        private static DevicePerformanceCheckInteractionData Check(int count)
        {
            var check = new DevicePerformanceCheckInteractionData { InteractionTime = DateTime.UtcNow };
            for (int i = 0; i < count; i++)
            {
                // Every code shares run 7 and differs only in the second byte, so each code has
                // its own valid checksum.
                check.PerformanceCodes.Add(new PerformanceCheckCodeRaw { Sequence = 7, ObfuscatedCode = Code(7, (byte)i, 200, 100) });
            }

            return check;
        }

        [Fact]
        public void FiveCodesOfOneRunWithGoodChecksumsPass()
        {
            Assert.Empty(new DevicePerformanceCheckValidator().Validate(Check(5)));

            DevicePerformanceCheckInteractionData check = Check(9);
            // A code given only as raw bytes with a good checksum (3 = 1 + 2) is accepted in a
            // check of nine.
            check.PerformanceCodes[8] = new PerformanceCheckCodeRaw { Sequence = 7, RawCode = new byte[] { 1, 2, 3 } };
            Assert.Empty(new DevicePerformanceCheckValidator().Validate(check));
        }

        [Fact]
        public void CodesOfAnotherRunOrWithABadChecksumAreReportedUnderOneResult()
        {
            DevicePerformanceCheckInteractionData check = Check(5);
            check.PerformanceCodes[1].Sequence = 8;
            // Code 3 is 5D59923E6C. Replacing '5' gives 6D69923E6C, whose first bytes decode to 55
            // and 51. The sum becomes 150, not the trailing 54.
            check.PerformanceCodes[3].ObfuscatedCode = check.PerformanceCodes[3].ObfuscatedCode.Replace('5', '6');
            // Text that is not hex decodes to no bytes, which fails the checksum.
            check.PerformanceCodes[4].ObfuscatedCode = "not hex";

            // Three bad codes produce one outer result of the derived result type. The per-code
            // keys are nested under it in code order.
            var result = new DevicePerformanceCheckValidator().Validate(check).Single();
            Assert.Equal("DevicePerformanceCheck_InvalidCodes", result.Key);
            Assert.IsType<PerformanceCheckValidationResult>(result);
            Assert.Equal(new[] { "DevicePerformanceCheck_InvalidSequence", "DevicePerformanceCheck_InvalidChecksum", "DevicePerformanceCheck_InvalidChecksum" },
                result.NestedValidationResults.Select(r => r.Key));
        }

        [Theory]
        [InlineData(4)]
        [InlineData(7)]
        public void CountOtherThanFiveOrNineAndMoreFails(int count)
        {
            // Five and nine codes pass, but 4 and 7 fail on the count alone.
            Assert.Equal(new[] { "DevicePerformanceCheck_InvalidCodeCount" }, new DevicePerformanceCheckValidator().Validate(Check(count)).Keys());
        }

        [Fact]
        public void NullCheckFailsAtOnce()
        {
            Assert.Equal(new[] { "DevicePerformanceCheck_NullCode" }, new DevicePerformanceCheckValidator().Validate(null).Keys());
        }

        [Fact]
        public void CodeCRCIsCheckedOnTheDecodedCode()
        {
            // Code(1, 2, 3) decodes to 1, 2, 3, 6. Dropping the first hex pair leaves 2, 3, 6, and
            // 2 + 3 = 5 is not 6.
            Assert.True(DevicePerformanceCheckValidator.ValidatePerformanceCheckCodeCRC(Code(1, 2, 3)));
            Assert.False(DevicePerformanceCheckValidator.ValidatePerformanceCheckCodeCRC(Code(1, 2, 3).Substring(2)));
        }
    }
}
