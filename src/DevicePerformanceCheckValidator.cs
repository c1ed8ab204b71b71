/*
 * Validates a set of device performance check codes: after a null guard and the shared interaction
 * checks, it requires an acceptable code count, picks the sequence number most codes share, and
 * checks each code's sequence and checksum. Per-code problems are gathered as fragments and
 * wrapped into one PerformanceCheckValidationResult. ValidatePerformanceCheckCodeCRC is public and
 * static, so a single code string can also be checked alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Encore.BL.Validation.Interface;
using Encore.DataContainers;

using Zentevik.Obtedex.TherapyDataContainers.PerformanceCheck;
using Zentevik.Obtedex.TherapyParsing.PerformanceCheck;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Encore.DI;
using Encore.BL.Infrastructure;

namespace Encore.BL.Validation
{
    /// <summary>
    /// This class houses the validation related to the device performance check data container.
    /// </summary>
    public class DevicePerformanceCheckValidator : IDevicePerformanceCheckValidator
    {
        /// <summary>
        /// Standard constructor for this class.
        /// </summary>
        public DevicePerformanceCheckValidator()
        {
        }

        /// <summary>
        /// Verifies the performance check CRC against the computed byte checksum.
        /// </summary>
        /// <param name="obfuscated">Code to verify.</param>
        /// <returns>True if the code passes the checksum; false otherwise.</returns>
        public static bool ValidatePerformanceCheckCodeCRC(string obfuscated)
        {
            // The string is passed through PerformanceCheckCodeParser before the checksum test, so
            // the checksum is computed on the parser's output, not on the string as given.
            var deobfuscated = PerformanceCheckCodeParser.DeobfuscatePerformanceCheckCode(obfuscated);

            return PerformanceCheckHelpers.IsValidChecksum(deobfuscated);
        }

        /// <summary>
        /// Container validation for a performance check.
        /// </summary>
        /// <param name="obj">Performance check to validate.</param>
        /// <returns>All validation results resulting from the validation attempt.</returns>
        public override ValidationResults Validate(DevicePerformanceCheckInteractionData obj)
        {
            var results = new ValidationResults();

            // A null container returns at once with this one result, before the interaction checks
            // or any access to PerformanceCodes.
            if (obj == null)
            {
                results.AddResult(new ValidationResult("The Performance Check Code container passed in for validation is null.",
                    obj, "DevicePerformanceCheck_NullCode", "DevicePerformanceCheck_NullCode", null));
                return results;
            }

            // The interaction validator is resolved from DIContext by the name
            // "InteractionValidator" on each call and cast to IInteractionValidator.
            IInteractionValidator interactionValidator = (IInteractionValidator)DIContext.GetObject("InteractionValidator");
            results.AddAllResults(interactionValidator.Validate(obj));

            var codeCount = obj.PerformanceCodes.Count;

            // Only exactly 5 or at least 9 codes go on: 4 and 7 are rejected, while 5, 9 and 12
            // continue. A rejected count returns early, so no per-code results are produced for
            // it.
            if (codeCount < 5 || (codeCount > 5 && codeCount < 9))
            {
                var count = new PerformanceCheckValidationResult("Not enough codes present.", obj, "DevicePerformanceCheck_InvalidCodeCount",
                    "DevicePerformanceCheck_InvalidCodeCount", null);
                results.AddResult(count);
                return results;
            }

            // Find the sequence number that actually completes the set
            var seqNum = obj.PerformanceCodes[0].Sequence;
            var mostRepeatNum = 1;

            foreach (var item in obj.PerformanceCodes.Select(f => f.Sequence).Distinct())
            {
                var repeats = obj.PerformanceCodes.Where(e => e.Sequence == item).Count();

                // Strictly greater keeps the first sequence, in the order Distinct yields them, on
                // a tie. For sequences 3,3,4,4,4: 3 has two repeats and replaces the start, then 4
                // has three and wins, so both codes with sequence 3 are flagged below.
                if (repeats > mostRepeatNum)
                {
                    mostRepeatNum = repeats;
                    seqNum = item;
                }
            }

            var messageFragments = new List<ValidationResult>();

            foreach (var rawCode in obj.PerformanceCodes)
            {
                var validation = ValidateCode(seqNum, rawCode);

                if (!validation.HasValidSequence)
                {
                    var invalidSequence = new ValidationResult("Codes are not from the same run of Performance Check.", rawCode,
                        "DevicePerformanceCheck_InvalidSequence", "DevicePerformanceCheck_InvalidSequence", null);
                    messageFragments.Add(invalidSequence);
                }

                if (validation.ValidationResults.Count > 0)
                {
                    messageFragments.AddRange(validation.ValidationResults);
                }
            }

            if (messageFragments.Any())
            {
                // All fragments go inside this one result, so results holds at most the
                // interaction results plus this entry.
                var message = new PerformanceCheckValidationResult("Some codes were invalid.", obj,
                    "DevicePerformanceCheck_InvalidCodes", "DevicePerformanceCheck_InvalidCodes", null, messageFragments.AsEnumerable());

                results.AddResult(message);
            }

            return results;
        }

        private CodeValidation ValidateCode(byte seqNum, PerformanceCheckCodeRaw code)
        {
            var validation = new CodeValidation();

            if (code.Sequence == seqNum)
            {
                validation.HasValidSequence = true;
            }
            else
            {
                validation.HasValidSequence = false;
            }

            if (!string.IsNullOrEmpty(code.ObfuscatedCode))
            {
                if (!ValidatePerformanceCheckCodeCRC(code.ObfuscatedCode))
                {
                    var result = new ValidationResult("Performance Check code is invalid.", code,
                        "DevicePerformanceCheck_InvalidChecksum", "DevicePerformanceCheck_InvalidChecksum", null);

                    validation.ValidationResults.Add(result);
                }
            }
            else
            {
                if (!PerformanceCheckHelpers.IsValidChecksum(code.RawCode))
                {
                    var result = new ValidationResult("Performance Check code is invalid.", code,
                        "DevicePerformanceCheck_InvalidChecksum", "DevicePerformanceCheck_InvalidChecksum", null);

                    validation.ValidationResults.Add(result);
                }
            }

            return validation;
        }

        /// <summary>
        /// Per-code outcome from ValidateCode; the constructor creates the list so results can be
        /// added without a null check.
        /// </summary>
        private class CodeValidation
        {
            public CodeValidation()
            {
                ValidationResults = new List<ValidationResult>();
            }
            public bool HasValidSequence { get; set; }
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public bool HasValidCodeNumber { get; set; }
            public List<ValidationResult> ValidationResults { get; set; }
        }
    }
}
