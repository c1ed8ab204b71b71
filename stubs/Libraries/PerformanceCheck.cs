// Stand-in for another maker's performance-check library (not served by the package registry).
// The code format is the stand-in's own: a raw code is a run of bytes whose last byte is the sum
// of the others modulo 256; its text form is each byte XOR 0x5A, written as two hex digits.
using System;
using System.Globalization;
using System.Linq;

namespace Zentevik.Obtedex.TherapyDataContainers.PerformanceCheck
{
    /// <summary>
    /// One code read off a device's performance check: the run it belongs to, and the code as
    /// typed in (text) or as read directly (bytes).
    /// </summary>
    public class PerformanceCheckCodeRaw
    {
        public byte Sequence { get; set; }
        public string ObfuscatedCode { get; set; } = string.Empty;
        public byte[] RawCode { get; set; } = new byte[0];
    }
}

namespace Zentevik.Obtedex.TherapyParsing.PerformanceCheck
{
    public static class PerformanceCheckCodeParser
    {
        private const byte Mask = 0x5A;

        /// <summary>
        /// Turns a code's text form into its bytes; text that is not whole hex pairs gives no bytes.
        /// </summary>
        public static byte[] DeobfuscatePerformanceCheckCode(string obfuscatedCode)
        {
            if (obfuscatedCode == null || obfuscatedCode.Length % 2 != 0 ||
                !obfuscatedCode.All(Uri.IsHexDigit))
            {
                return new byte[0];
            }

            return Enumerable.Range(0, obfuscatedCode.Length / 2)
                .Select(i => (byte)(byte.Parse(obfuscatedCode.Substring(i * 2, 2), NumberStyles.HexNumber) ^ Mask))
                .ToArray();
        }
    }

    public static class PerformanceCheckHelpers
    {
        /// <summary>
        /// True when the code has data and its last byte is the sum of the others modulo 256.
        /// </summary>
        public static bool IsValidChecksum(byte[] rawCode)
        {
            if (rawCode == null || rawCode.Length < 2)
            {
                return false;
            }

            int sum = rawCode.Take(rawCode.Length - 1).Sum(b => b);
            return (byte)sum == rawCode[rawCode.Length - 1];
        }
    }
}
