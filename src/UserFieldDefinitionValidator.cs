/*
 * Checks that a user field definition is consistent in itself before values are checked against
 * it. Validate rejects a null definition outright and requires a label. It then hands date and
 * number definitions to ValidateMinMaxValueFieldDefinition with DateTime or double, and text
 * definitions to ValidateTextFieldDefinition. The text check confirms the length limits are
 * ordered and that every allowed value is a string within them. Any default value must also be a
 * string within the limits and, when the allowed list passed, one of its entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Validation;

using Encore.BL.Validation.Interface;
using Encore.DataContainers;
using Encore.DataContainers.UserFields;

namespace Encore.BL.Validation
{
    public partial class UserFieldDefinitionValidator : UserFieldDefinitionValidatorBase
    {
        public override ValidationResults Validate(UserFieldDefinition obj)
        {
            ValidationResults results = new ValidationResults();

            if (obj == null)
            {
                results.AddResult(new ValidationResult("Item is null and therefore invalid", null, "UserFieldDefVR_NullReferenceKey", "Item is null and therefore invalid", null));
                return results;
            }

            // A missing label adds an error but the type-specific checks still run, so one call
            // can report several problems.
            if (String.IsNullOrEmpty(obj.Label))
            {
                results.AddResult(new ValidationResult("Label is a required field that must be supplied", obj.Label, "UserFieldDefVR_LabelRequired", "Label is a required field that must be supplied", null));
            }

            // Data types other than date, number and text get nothing beyond the label check.
            switch (obj.DataType)
            {
                case UserFieldDefinitionDataType.DateField:
                    results.AddAllResults(ValidateMinMaxValueFieldDefinition<DateTime>(obj));
                    break;

                case UserFieldDefinitionDataType.NumberField:
                    results.AddAllResults(ValidateMinMaxValueFieldDefinition<double>(obj));
                    break;

                case UserFieldDefinitionDataType.TextField:
                    results.AddAllResults(ValidateTextFieldDefinition(obj));
                    break;

                default:
                    break;
            }

            return results;
        }

        private ValidationResults ValidateTextFieldDefinition(UserFieldDefinition obj)
        {
            ValidationResults results = new ValidationResults();

            // Verify the minimum and maximum lengths are valid. Min <= Max
            if ((obj.MinimumLength != null) && (obj.MaximumLength != null) && (obj.MinimumLength > obj.MaximumLength))
            {
                // Equal limits are allowed; only a minimum above the maximum, with both set, is
                // rejected.
                results.AddResult(new ValidationResult("The minimum length is greater than the maximum length", obj.Label, "UserFieldDefVR_MinLenGreaterThanMaxLen", "The minimum length is greater than the maximum length", null));
            }

            // Verify the list of values to be valid.
            bool validationListOfValues = false;
            if ((obj.ListOfValues != null) && (obj.ListOfValues.Count > 0))
            {
                // Element errors are collected separately so their overall validity can be
                // recorded before they are merged into the results.
                ValidationResults sublistResults = new ValidationResults();
                foreach (object listElement in obj.ListOfValues)
                {
                    if (listElement is string)
                    {
                        string listElementAsString = listElement != null ? listElement.ToString() : string.Empty;
                        // Each element is held to the same inclusive limits a value would be: with
                        // limits 2 to 4, "ok" passes and "hello" is reported.
                        if ((obj.MinimumLength != null && listElementAsString.Length < obj.MinimumLength) || (obj.MaximumLength != null && listElementAsString.Length > obj.MaximumLength))
                        {
                            sublistResults.AddResult(new ValidationResult("List element is out of range set by min and max length", listElement, "UserFieldDefVR_ListElementOutOfLengthRange", "List element is out of range set by min and max length", null));
                        }
                    }
                    else
                    {
                        sublistResults.AddResult(new ValidationResult("List element does not match definition type", listElement, "UserFieldDefVR_ListElementTypeMismatch", "List element does not match definition type", null));
                    }
                }

                // The flag stays false when the list is null, empty or has any bad element, and
                // that turns off the default value's list check below.
                validationListOfValues = sublistResults.IsValid;
                results.AddAllResults(sublistResults);
            }

            // Default value, if there, is checked against length and, when the list of values is valid, against that list
            {
                if (obj.DefaultValue != null)
                {
                    // A default of another type, such as a number in a text field, gets only the
                    // type error and no length or list checks.
                    if (!(obj.DefaultValue is string))
                    {
                        results.AddResult(new ValidationResult("Default value field does not match definition type", obj.DefaultValue, "UserFieldDefVR_DefaultValueTypeMismatch", "Default value field does not match definition type", null));
                    }
                    else
                    {
                        string defaultValueAsString = (string)obj.DefaultValue;

                        // Default value is checked against min and max length
                        if ((obj.MaximumLength != null
                            && defaultValueAsString.Length > obj.MaximumLength) ||
                            (obj.MinimumLength != null
                            && defaultValueAsString.Length < obj.MinimumLength))
                        {
                            results.AddResult(new ValidationResult("Default value field is out of range set by min and max length", obj.DefaultValue, "UserFieldDefVR_DefaultValueOutOfLengthRange", "Default value field is out of range set by min and max length", null));
                        }
                        // Membership ignores case because both sides are upper-cased: with allowed
                        // values "Red" and "Blue", a default of "red" becomes "RED" and is found.
                        if (validationListOfValues && obj.DefaultValue != null)
                        {
                            //Default Value should be contained in list of values
                            if (!obj.ListOfValues.Select(x => x.ToString().ToUpper()).Contains($"{obj.DefaultValue}".ToUpper()))
                            {
                                results.AddResult(new ValidationResult("Default value field is not in list of allowed values", obj.DefaultValue, "UserFieldDefVR_DefaultValueNotInList", "Default value field is not in list of allowed values", null));
                            }
                        }
                    }
                }
            }

            return results;
        }
    }
}
