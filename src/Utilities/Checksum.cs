using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Encore.Utilities
{
    /// <summary>
    /// The checksums that guard codes read off devices against typing errors and tampering.
    /// </summary>
    public static class Checksum
    {
        /// <summary>
        /// CRC-16 (the ARC variant: polynomial 0x8005 reflected, initial value 0) of count bytes
        /// from offset.
        /// </summary>
        public static ushort CRC16(IList<byte> data, int offset, int count)
        {
            ushort crc = 0;

            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }

            return crc;
        }

        /// <summary>
        /// The checksum of a phone-in compliance report: the CRC-16 of its totals written as
        /// "therapy hours;blower hours;sessions", the hours to one decimal place.
        /// </summary>
        public static int GetChecksum(decimal totalTherapyHours, decimal totalBlowerHours, int totalSessions4Hours)
        {
            string totals = string.Format(CultureInfo.InvariantCulture, "{0:0.0};{1:0.0};{2}",
                totalTherapyHours, totalBlowerHours, totalSessions4Hours);
            return CRC16(Encoding.ASCII.GetBytes(totals), 0, totals.Length);
        }

        /// <summary>
        /// The checkcode of a compliance VIC report: the CRC-16 of the device start date as
        /// yyyyMMdd followed by the day count, as four hex digits.
        /// </summary>
        public static string GetChecksumComplianceVIC(DateTime startDateFromDevice, int daysMoreThan4Hours)
        {
            string text = startDateFromDevice.ToString("yyyyMMdd", CultureInfo.InvariantCulture) +
                daysMoreThan4Hours.ToString(CultureInfo.InvariantCulture);
            return CRC16(Encoding.ASCII.GetBytes(text), 0, text.Length).ToString("X4", CultureInfo.InvariantCulture);
        }
    }
}
