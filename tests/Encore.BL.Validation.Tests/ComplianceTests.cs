/*
 * Tests the compliance validators (VIC, VIC90 and phone-in). Each one builds interaction data,
 * runs the validator and compares the result keys, in order, with the expected failures. The
 * helpers Vic, Vic90 and PhoneIn each build a report that passes. Each test then changes a few
 * fields to trigger chosen failures. The checkcode and checksum tests also run the library's
 * Checksum on the same inputs, so a fixed value and the computed one must agree.
 */
using System;
using Encore.DataContainers;
using Encore.Utilities;
using Xunit;

namespace Encore.BL.Validation.Tests
{
    public class ComplianceTests
    {
        /// <summary>
        /// Read once from the UTC clock when the class loads, so a test run that crosses midnight
        /// keeps the earlier date.
        /// </summary>
        private static readonly DateTime Today = DateTime.UtcNow.Date;

        /// <summary>
        /// The interaction time and device start date are fixed, so the expected checkcode depends
        /// only on the day count passed in.
        /// </summary>
        private static ComplianceVICInteractionData Vic(int days, string checkcode)
        {
            return new ComplianceVICInteractionData { InteractionTime = new DateTime(2026, 2, 1), StartDateFromDevice = new DateTime(2026, 1, 1), DaysMoreThan4Hours = days, Checkcode = checkcode };
        }

        [Fact]
        public void ComplianceVICCheckcodeMatchesTheStartDateAndDays()
        {
            // 76D2 is the CRC-16 of "2026010125", worked out apart from the library.
            Assert.Empty(new ComplianceVICValidator().Validate(Vic(25, "76d2")));
            // The validator accepts the library's computed checkcode for the same start date and
            // day count. The lowercase form in the assertion above also passes.
            Assert.Empty(new ComplianceVICValidator().Validate(Vic(25, Checksum.GetChecksumComplianceVIC(new DateTime(2026, 1, 1), 25))));
            // The same code with 26 days fails, so the checkcode covers the day count as well as
            // the start date.
            Assert.Equal(new[] { "ComplianceVICVR_CheckcodeInvalid" }, new ComplianceVICValidator().Validate(Vic(26, "76D2")).Keys());
        }

        [Fact]
        public void ComplianceVICChecksRangesAndDatesBeforeTheCheckcode()
        {
            // Only the range key comes back although the checkcode is wrong. This shows the
            // checkcode comparison is skipped once a range check fails.
            Assert.Equal(new[] { "ComplianceVICVR_DaysOver4HoursOutOfRange" }, new ComplianceVICValidator().Validate(Vic(31, "wrong")).Keys());

            // Both dates are too early for the validator and Checkcode is left null. The expected
            // keys include three date failures and no checkcode key.
            var early = new ComplianceVICInteractionData { InteractionTime = new DateTime(1969, 12, 31), StartDateFromDevice = new DateTime(1969, 12, 31), DaysMoreThan4Hours = 21 };
            Assert.Equal(new[] { "ComplianceVICVR_StartDateFromDeviceOutOfRange", "ComplianceVICVR_RecordedDateOutOfRange", "ComplianceVICVR_StartDateFromDeviceInvalid" },
                new ComplianceVICValidator().Validate(early).Keys());
        }

        /// <summary>
        /// With achieved false, the ninety-day fields stay unset. With achieved true, they get
        /// mutually consistent values: 28 compliant days in the best 30 is at most 70 compliant
        /// days in 90, which is at most 80 days with usage. The best-30 window runs from 40 to 10
        /// days back, inside the ninety-day span.
        /// </summary>
        private static ComplianceVIC90InteractionData Vic90(bool achieved)
        {
            var vic90 = new ComplianceVIC90InteractionData
            {
                InteractionTime = Today,
                StartDate = Today.AddDays(-90),
                EndDate = Today,
                AverageTherapyHoursPerDay = 6.5m,
                VIC90Code = "123456789012345",
                NinetyDayRangeAchieved = achieved,
            };
            if (achieved)
            {
                vic90.CompliantDaysIn90DayPeriod = 70;
                vic90.CompliantDaysIn30DayPeriod = 28;
                vic90.DaysWithUsageIn90DayPeriod = 80;
                vic90.Best30StartDate = Today.AddDays(-40);
                vic90.Best30EndDate = Today.AddDays(-10);
            }

            return vic90;
        }

        [Fact]
        public void ComplianceVIC90WithoutTheNinetyDayRangeHasNoNinetyDayValues()
        {
            // No ninety-day range and no ninety-day values is a valid report.
            Assert.Empty(new ComplianceVIC90Validator().Validate(Vic90(false)));

            var vic90 = Vic90(false);
            // Even zeros and today's dates are reported one by one, so these fields must stay null
            // when NinetyDayRangeAchieved is false.
            vic90.CompliantDaysIn90DayPeriod = 0;
            vic90.CompliantDaysIn30DayPeriod = 0;
            vic90.DaysWithUsageIn90DayPeriod = 0;
            vic90.Best30StartDate = Today;
            vic90.Best30EndDate = Today;
            Assert.Equal(new[] { "ComplianceVIC90VR_InvalidCompliantDaysIn90DayPeriod", "ComplianceVIC90VR_InvalidCompliantDaysIn30DayPeriod", "ComplianceVIC90VR_InvalidDaysWithUsageIn90DayPeriod", "ComplianceVIC90VR_InvalidBest30StartDate", "ComplianceVIC90VR_InvalidBest30EndDate" },
                new ComplianceVIC90Validator().Validate(vic90).Keys());
        }

        [Fact]
        public void ComplianceVIC90WithTheNinetyDayRangeNeedsConsistentValues()
        {
            Assert.Empty(new ComplianceVIC90Validator().Validate(Vic90(true)));

            var missing = Vic90(true);
            // When the range is achieved, a null count or date is reported under the same keys
            // used when the range was not achieved.
            missing.CompliantDaysIn90DayPeriod = null;
            missing.Best30StartDate = null;
            Assert.Equal(new[] { "ComplianceVIC90VR_InvalidCompliantDaysIn90DayPeriod", "ComplianceVIC90VR_InvalidBest30StartDate" },
                new ComplianceVIC90Validator().Validate(missing).Keys());

            var inconsistent = Vic90(true);
            // 20 compliant days exceeds 10 days with usage but is below the 28 compliant days in
            // 30. A start 5 days back lies after the end 10 days back. This gives three keys, with
            // the date-order key first.
            inconsistent.CompliantDaysIn90DayPeriod = 20;
            inconsistent.DaysWithUsageIn90DayPeriod = 10;
            inconsistent.Best30StartDate = Today.AddDays(-5);
            Assert.Equal(new[] { "ComplianceVIC90VR_InvalidBest30EndAndStartDate", "ComplianceVIC90VR_DaysWithUsageIn90DayPeriodLessThanCompliantDaysIn90DayPeriod", "ComplianceVIC90VR_CompliantDaysIn90DayPeriodLessThanCompliantDaysIn30DayPeriod" },
                new ComplianceVIC90Validator().Validate(inconsistent).Keys());
        }

        [Fact]
        public void ComplianceVIC90ChecksItsCodeDatesAndLengths()
        {
            // Null data yields a single key and no field checks.
            Assert.Equal(new[] { "ComplianceVIC90VR_ComplianceVIC90Null" }, new ComplianceVIC90Validator().Validate(null).Keys());

            var vic90 = Vic90(false);
            // Each change triggers one failure: a 15-character code containing a letter, a start
            // after the end, 76- and 51-character names, and more than 24 therapy hours per day.
            // The keys come back in the validator's order, not the order set here.
            vic90.VIC90Code = "12345678901234x";
            vic90.StartDate = Today.AddDays(1);
            vic90.ProvidedBy = new string('p', 76);
            vic90.RecordedBy = new string('r', 51);
            vic90.AverageTherapyHoursPerDay = 24.1m;
            Assert.Equal(new[] { "ComplianceVIC90VR_ProvidedByLengthInvalid", "ComplianceVIC90VR_RecordedByLengthInvalid", "ComplianceVIC90VR_AverageTherapyHoursInvalid", "ComplianceVIC90VR_StartAndEndDateInvalid", "ComplianceVIC90VR_VIC90CodeInvalid" },
                new ComplianceVIC90Validator().Validate(vic90).Keys());
        }

        private static PhoneInComplianceInteractionData PhoneIn(int checksum)
        {
            // Therapy hours (1234.5) stay under blower hours (1300), and only the checksum varies
            // between the test cases.
            return new PhoneInComplianceInteractionData { InteractionTime = Today, TherapyStartDate = Today.AddDays(-60), TotalTherapyHours = 1234.5m, TotalBlowerHours = 1300m, TotalSessions4Hours = 250, Checksum = checksum, HumidifierSetting = 3 };
        }

        [Fact]
        public void PhoneInComplianceChecksumMatchesTheTotals()
        {
            // 46262 is the CRC-16 of "1234.5;1300.0;250", worked out apart from the library.
            Assert.Empty(new PhoneInComplianceValidator().Validate(PhoneIn(46262)));
            // The library's GetChecksum over the same totals must give the value the validator
            // accepts.
            Assert.Empty(new PhoneInComplianceValidator().Validate(PhoneIn(Checksum.GetChecksum(1234.5m, 1300m, 250))));
            // One above the matching checksum fails, so the checksum is compared exactly.
            Assert.Equal(new[] { "PhoneInComplianceVR_ChecksumInvalid" }, new PhoneInComplianceValidator().Validate(PhoneIn(46263)).Keys());
        }

        [Fact]
        public void PhoneInComplianceChecksRangesAndOrderAndSkipsTheChecksumOnAnyOtherError()
        {
            // 70000 does not fit in 16 bits, so it gives a range key rather than a mismatch key.
            // The humidifier setting 6, a start date after today, therapy hours above blower hours
            // and negative sessions each add one more key. No checksum-invalid key appears with
            // them.
            var report = PhoneIn(70000);
            report.HumidifierSetting = 6;
            report.TherapyStartDate = Today.AddDays(1);
            report.TotalTherapyHours = 1400m;
            report.SessionsMoreThan4HoursIn30Days = -1;
            Assert.Equal(new[] { "PhoneInComplianceVR_ChecksumOutOfRange", "PhoneInComplianceVR_HumdifierSettingOutOfRange", "PhoneInComplianceVR_TherapyEndDateInvalid", "PhoneInComplianceVR_TherapyHoursOverBlowerHours", "PhoneInComplianceVR_SessionsOver4Hours30DayOutOfRange" },
                new PhoneInComplianceValidator().Validate(report).Keys());
        }
    }
}
