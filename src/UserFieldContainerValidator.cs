/*
 * Checks a user field's value against its field definition. Validate stops at the first structural
 * problem (a null container, a missing definition, or a definition that its own validator
 * rejects), then treats null, an empty string and DBNull as no value. A present value is checked
 * by data type: dates and numbers against minimum, maximum and allowed values, text against length
 * limits and allowed values. An absent value fails only when the definition marks it required.
 */
using System;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Validation;

using Encore.DI;
using Encore.BL.Validation.Interface;
using Encore.BL.Infrastructure;
using Encore.DataContainers;
using Encore.DataContainers.UserFields;

namespace Encore.BL.Validation
{
    public class UserFieldContainerValidator : UserFieldContainerValidatorBase
    {
        /// <summary>
        /// Date fields without their own minimum or maximum are checked against these bounds, 1
        /// January 1900 and 6 June 2079.
        /// </summary>
        public static readonly DateTime ufdDateMin = new System.DateTime(1900, 1, 1, 0, 0, 0);
        public static readonly DateTime ufdDateMax = new System.DateTime(2079, 6, 6, 0, 0, 0);

        public override ValidationResults Validate(UserFieldContainer obj)
        {
            ValidationResults results = new ValidationResults();

            if (obj == null)
            {
                // A null container yields this single error and nothing further is checked.
                results.AddResult(new ValidationResult("Item is null and therefore invalid", null, "UserFieldContVR_NullReferenceKey", "Item is null and therefore invalid", null));
                return results;
            }

            if (obj.FieldDefinition == null)
            {
                results.AddResult(new ValidationResult("User field definition is missing", null, "UserFieldContVR_UfdMissing", "User field definition is missing", null));
                return results;
            }

            // Validate the user field definition, also.
            UserFieldDefinitionValidatorBase validateUfd = (UserFieldDefinitionValidatorBase)DIContext.GetObject("UserFieldDefinitionValidator");
            // The definition validator is resolved from the DI container by name; when it reports
            // problems, only one summary error is added here and its detailed results are not
            // passed on.
            ValidationResults ufdValidationResult = validateUfd.Validate(obj.FieldDefinition);
            if (!ufdValidationResult.IsValid)
            {
                results.AddResult(new ValidationResult("User field definition is invalid", null, "UserFieldContVR_UfdInvalid", "User field definition is invalid", null));
                return results;
            }

            // If there are min/max limits, the user field container must have a non-null value to verify against.
            if (obj.Value != null &&
                !(
                    (obj.Value is string && (((string)obj.Value).Length == 0))
                    || (obj.Value == System.DBNull.Value)
                )
                )
            {
                // Data types other than these three get no value checks.
                switch (obj.FieldDefinition.DataType)
                {
                    case UserFieldDefinitionDataType.DateField:
                        results.AddAllResults(ValidateMinMaxValueFieldContainer<System.DateTime>(obj.Value, obj.FieldDefinition));
                        break;

                    case UserFieldDefinitionDataType.NumberField:
                        results.AddAllResults(ValidateMinMaxValueFieldContainer<Double>(obj.Value, obj.FieldDefinition));
                        break;

                    case UserFieldDefinitionDataType.TextField:
                        results.AddAllResults(ValidateTextFieldValueContainer(obj.Value, obj.FieldDefinition));
                        break;

                    default:
                        break;
                }
            }
            else if (obj.FieldDefinition.IsRequired)
            {
                // Reached only when the value is absent; a present value never triggers this
                // check, and an absent value on an optional field passes.
                results.AddResult(new ValidationResult("A value is required", obj.FieldDefinition, "UserFieldContVR_ValueRequired", "A value is required", null));
            }

            return results;
        }

        private ValidationResults ValidateMinMaxValueFieldContainer<T>(object expectedTypedObject, UserFieldDefinition fieldDefinition) where T : IComparable
        {
            ValidationResults results = new ValidationResults();

            // The is T test needs the boxed value to be exactly T, so an int stored for a number
            // field, where T is double, gets a type mismatch instead of being compared.
            if (expectedTypedObject is T)
            {
                T typedObject = (T)expectedTypedObject;

                // Check the minimum value
                var untypedMinValue = (fieldDefinition.MinimumValue);
                // A missing minimum on a date field falls back to ufdDateMin, while a missing
                // minimum on a number field skips the lower bound.
                if ((fieldDefinition.DataType == UserFieldDefinitionDataType.DateField) && untypedMinValue == null)
                {
                    untypedMinValue = ufdDateMin;
                }

                if (untypedMinValue != null)
                {
                    // The limit is unboxed straight to T, so a limit stored as another type throws
                    // InvalidCastException here.
                    T minValue = (T)untypedMinValue;

                    // The bounds are inclusive: with minimum 5.0, a value of 5.0 compares as 0 and
                    // passes, and 4.9 compares below and fails.
                    if (typedObject.CompareTo(minValue) < 0)
                    {
                        results.AddResult(new ValidationResult("The set value does not fall with the set min and max of the field definition", fieldDefinition, "UserFieldContVR_ValueOutOfRange", "The set value does not fall with the set min and max of the field definition", null));
                    }
                }

                var untypedMaxValue = (fieldDefinition.MaximumValue);
                if ((fieldDefinition.DataType == UserFieldDefinitionDataType.DateField) && untypedMaxValue == null)
                {
                    untypedMaxValue = ufdDateMax;
                }

                // Check the maximum value
                if (untypedMaxValue != null)
                {
                    T maxValue = (T)untypedMaxValue;

                    // Mirrors the minimum check: with maximum 10.0, 10.0 passes and 10.5 fails.
                    if (typedObject.CompareTo(maxValue) > 0)
                    {
                        results.AddResult(new ValidationResult("The set value does not fall with the set min and max of the field definition", fieldDefinition, "UserFieldContVR_ValueOutOfRange", "The set value does not fall with the set min and max of the field definition", null));
                    }
                }

                // A null or empty list of allowed values means any value within the bounds passes.
                if (fieldDefinition.ListOfValues != null && fieldDefinition.ListOfValues.Count > 0)
                {
                    if (!fieldDefinition.ListOfValues.Contains(typedObject)) // Case Sensitive
                    {
                        results.AddResult(new ValidationResult("The set value is not in the list of allowed values", fieldDefinition, "UserFieldContVR_ValueNotInList", "The set value is not in the list of allowed values", null));
                    }
                }
            }
            else
            {
                results.AddResult(new ValidationResult("The set value does not match the type of the field definition", null, "UserFieldContVR_ValueTypeMismatch", "The set value does not match the type of the field definition", null));
            }

            return results;
        }

        private ValidationResults ValidateTextFieldValueContainer(object expectedStringObject, UserFieldDefinition fieldDefinition)
        {
            ValidationResults results = new ValidationResults();

            // A non-string value, such as a number stored in a text field, produces a type
            // mismatch and skips the length and list checks.
            if (expectedStringObject is string)
            {
                string textObject = expectedStringObject != null ? expectedStringObject.ToString() : string.Empty;

                // Length limits are inclusive, and each is skipped when unset: with minimum 2 and
                // maximum 5, "ab" and "abcde" pass, "a" adds the first error and "abcdef" the
                // second.
                if (fieldDefinition.MinimumLength != null && textObject.Length < fieldDefinition.MinimumLength)
                {
                    results.AddResult(new ValidationResult("The value is less than the minimum allowed length of the field definition", fieldDefinition, "UserFieldContVR_ValueLenLessThanMax", "The value is less than the minimum allowed length of the field definition", null));
                }

                if (fieldDefinition.MaximumLength != null && textObject.Length > fieldDefinition.MaximumLength)
                {
                    results.AddResult(new ValidationResult("The value exceeds the maximum allowed length of the field definition", fieldDefinition, "UserFieldContVR_ValueLenGreaterThanMax", "The value exceeds the maximum allowed length of the field definition", null));
                }

                if (fieldDefinition.ListOfValues != null && fieldDefinition.ListOfValues.Count > 0)
                {
                    if (!fieldDefinition.ListOfValues.Contains(textObject)) // case sensitive
                    {
                        results.AddResult(new ValidationResult("The set value is not in the list of allowed values", fieldDefinition, "UserFieldContVR_ValueNotInList", "The set value is not in the list of allowed values", null));
                    }
                }
            }
            else
            {
                results.AddResult(new ValidationResult("The set value does not match the type of the field definition", fieldDefinition, "UserFieldContVR_ValueTypeMismatch", "The set value does not match the type of the field definition", null));
            }

            return results;
        }
    }
}
