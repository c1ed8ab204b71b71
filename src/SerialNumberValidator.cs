/*
 * Checks a serial number string by running a workflow rule set against this validator instance.
 * Validate stores the string and a fresh result collection in fields, looks up the rule set for
 * the serial number type given at construction, and executes it with this object as the rule
 * target. The public helpers read the stored string, so they answer for the value passed to the
 * latest Validate call, and AddValidationError appends to the collection that Validate returns.
 * When the string is null or a range does not fit, most helpers return false, 0 or Int32.MinValue
 * instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Encore.BL.Validation.Interface;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using Encore.BL.DeviceDefinition.Parser;
using Encore.Utilities;

namespace Encore.BL.Validation
{
    public class SerialNumberValidator : ISerialNumberValidator
    {

        #region Construction

        public SerialNumberValidator()
        {
            // An empty collection exists from construction, so AddValidationError called before
            // any Validate still has somewhere to append.
            _validationResults = new ValidationResults();
        }

        public SerialNumberValidator(string serialNumberType) : this()
        {
            // The type selects which rule set Validate loads; the parameterless constructor leaves
            // it null.
            _serialNumberType = serialNumberType;
        }

        public void Initialize()
        {

        }

        #endregion

        #region Properties

        private string _serialNumber;

        private ValidationResults _validationResults;
        private string _serialNumberType;

        #endregion

        #region Public Methods

        public override ValidationResults Validate(string obj)
        {
            _serialNumber = obj;
            _validationResults = new ValidationResults();

            
            // The rule context is built on this class's type so rules are checked against its
            // members, and RuleExecution then binds them to this particular instance.
            RuleValidation validation = new RuleValidation(typeof(SerialNumberValidator), null);
            RuleExecution execution = new RuleExecution(validation, this);
            RuleSet ruleSet = DeviceDefinitionUtilities.GetSerialNumberValidationRules(typeof(SerialNumberValidator), _serialNumberType);
            ruleSet.Execute(execution);

            // Each call starts new results, so errors from an earlier Validate on this instance
            // do not carry over.
            return _validationResults;
        }

        public override void AddValidationError(string error)
        {
            // Every error carries the same key and tag and a null target, so only the message text
            // tells one error from another.
            ValidationResult result = new ValidationResult(error, null, "SERIAL_NUMBER_VALIDATION_ERROR", "SERIAL_NUMBER_VALIDATION_ERROR", null);
            
            _validationResults.AddResult(result);
        }

        public override int GetStringLength()
        {
            int lengthToReturn = 0;

            // A null serial number counts as length 0.
            if (_serialNumber != null)
            {
                lengthToReturn = _serialNumber.Length;
            }

            return lengthToReturn;
        }

        /// <summary>
        /// The length characters from startPosition, upper-cased, are checksummed. The stored CRC
        /// is read as hex, so "1A2B" parses to 6699. Any bad range or
        /// non-hex text yields false.
        /// </summary>
        public override bool CheckCRC16(int startPosition, int length, int CRCstartPosition, int CRCLength)
        {
            bool bRetVal = false;

            try
            {
                if (_serialNumber != null)
                {
                    List<byte> buffer = new List<byte>();
                    // Only the checksummed span is upper-cased; the stored CRC digits are read
                    // from the original string, and hex parsing accepts either case.
                    string bufferString = _serialNumber.ToUpper();
                    
                    foreach (char c in bufferString.Substring(startPosition, length).ToCharArray())
                    {
                        // Each char is cast to one byte, which keeps only its low eight bits.
                        buffer.Add((byte)c);
                    }

                    ushort calc = Checksum.CRC16(buffer, 0, buffer.Count);

                    ushort actual = ushort.Parse(_serialNumber.Substring(CRCstartPosition, CRCLength), NumberStyles.HexNumber);

                    bRetVal = (calc == actual);
                }
            }
            catch (System.Exception)
            {
                // return false in case of invalid formats
            }

            return bRetVal;
        }

        public override bool StringInPosition(string stringToCheckFor, int startPosition)
        {
            bool bRetVal = false;

            try
            {
                if (_serialNumber != null)
                {
                    // The search starts at startPosition and ignores case, so the first match must
                    // begin exactly there: in "ABCAB", "ab" at 3 is found at 3 and gives true,
                    // while "ab" at 1 is first found at 3 and gives false. An out-of-range start
                    // or a null argument throws and is caught as false.
                    int position = _serialNumber.IndexOf(stringToCheckFor, startPosition, StringComparison.InvariantCultureIgnoreCase);

                    if (position == startPosition)
                    {
                        bRetVal = true;
                    }
                }
            }
            catch
            {
                // return false in case of invalid formats
            }

            return bRetVal;
        }

        public override bool IsNumeric(int startPosition, int length)
        {

            bool bRetVal = false;

            // The range is checked before Substring so a string that is too short yields false
            // instead of an exception.
            if ((_serialNumber != null) &&
                (_serialNumber.Length >= (startPosition + length)))
            {
                if (Utility.IsNumeric(_serialNumber.Substring(startPosition, length)))
                {
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        public override bool IsNumeric(int position)
        {
            // Checks exactly one character at position.
            return this.IsNumeric(position, 1);
        }

        public override int GetIntegerValue(int position, int length)
        {
            // Int32.MinValue is returned when the string is null or shorter than position plus
            // length.
            int nRetVal = Int32.MinValue;

            if ((_serialNumber != null) &&
                (_serialNumber.Length >= (position + length)))
            {
                // Text that Convert.ToInt32 cannot parse is not caught here, so its exception
                // reaches the caller.
                nRetVal = Convert.ToInt32(_serialNumber.Substring(position, length));
            }

            return nRetVal;
        }

        /// <summary>
        /// The DateTime is built only so its constructor rejects impossible dates; its value is not
        /// needed afterwards.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.DateTime")]
        public override bool IsValidYYMMDDDate(int startPosition)
        {
            bool bRetVal = false;

            try
            {
                if (_serialNumber != null)
                {
                    // Six characters are read as YYMMDD with the year taken as 2000 plus YY:
                    // "240229" gives 29 February 2024 and true, while "240230" makes the
                    // constructor throw and is caught as false, as are non-digit text and a string
                    // too short.
                    string dateText = _serialNumber.Substring(startPosition, 6);

                    // added this line because it failed a code analysis test
                    DateTime temp = new DateTime(2000 + Convert.ToInt32(dateText.Substring(0, 2)),
                                        Convert.ToInt32(dateText.Substring(2, 2)),
                                        Convert.ToInt32(dateText.Substring(4, 2)),
                                        0, 0, 0);

                    bRetVal = true;
                }
            }
            catch
            {
                // return false in case of invalid formats
            }

            return bRetVal;
        }

        #endregion
    }
}
