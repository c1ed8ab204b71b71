using System;

using Microsoft.Practices.EnterpriseLibrary.Validation;

using Encore.DataContainers.UserFields;

namespace Encore.BL.Validation
{
    public partial class UserFieldDefinitionValidator
    {
        /// <summary>
        /// Checks date and number field settings, whose limits are values of type T: the minimum
        /// and maximum of type T and in order, list entries of type T within them, and the
        /// default value.
        /// </summary>
        private ValidationResults ValidateMinMaxValueFieldDefinition<T>(UserFieldDefinition obj) where T : IComparable
        {
            ValidationResults results = new ValidationResults();

            // A minimum or maximum of another type could not be compared with a value.
            if (obj.MinimumValue != null && !(obj.MinimumValue is T))
            {
                results.AddResult(new ValidationResult("Minimum value field does not match definition type", obj.MinimumValue, "UserFieldDefVR_MinValueTypeMismatch", "Minimum value field does not match definition type", null));
            }

            if (obj.MaximumValue != null && !(obj.MaximumValue is T))
            {
                results.AddResult(new ValidationResult("Maximum value field does not match definition type", obj.MaximumValue, "UserFieldDefVR_MaxValueTypeMismatch", "Maximum value field does not match definition type", null));
            }

            // Verify the minimum and maximum values are valid. Min <= Max
            if ((obj.MinimumValue is T) && (obj.MaximumValue is T) && ((T)obj.MinimumValue).CompareTo(obj.MaximumValue) > 0)
            {
                results.AddResult(new ValidationResult("The minimum value is greater than the maximum value", obj.Label, "UserFieldDefVR_MinGreaterThanMax", "The minimum value is greater than the maximum value", null));
            }

            // Verify the list of values to be valid.
            bool validationListOfValues = false;
            if ((obj.ListOfValues != null) && (obj.ListOfValues.Count > 0))
            {
                ValidationResults sublistResults = new ValidationResults();
                foreach (object listElement in obj.ListOfValues)
                {
                    if (listElement is T)
                    {
                        if (!IsWithinMinMaxValue((T)listElement, obj))
                        {
                            sublistResults.AddResult(new ValidationResult("List element is out of range set by min and max value", listElement, "UserFieldDefVR_ListElementOutOfRange", "List element is out of range set by min and max value", null));
                        }
                    }
                    else
                    {
                        sublistResults.AddResult(new ValidationResult("List element does not match definition type", listElement, "UserFieldDefVR_ListElementTypeMismatch", "List element does not match definition type", null));
                    }
                }

                validationListOfValues = sublistResults.IsValid;
                results.AddAllResults(sublistResults);
            }

            // Default value, if there, is checked against min and max and, when the list of values is valid, against that list
            if (obj.DefaultValue != null)
            {
                if (!(obj.DefaultValue is T))
                {
                    results.AddResult(new ValidationResult("Default value field does not match definition type", obj.DefaultValue, "UserFieldDefVR_DefaultValueTypeMismatch", "Default value field does not match definition type", null));
                }
                else
                {
                    if (!IsWithinMinMaxValue((T)obj.DefaultValue, obj))
                    {
                        results.AddResult(new ValidationResult("Default value field is out of range set by min and max value", obj.DefaultValue, "UserFieldDefVR_DefaultValueOutOfRange", "Default value field is out of range set by min and max value", null));
                    }

                    if (validationListOfValues && !obj.ListOfValues.Contains(obj.DefaultValue))
                    {
                        results.AddResult(new ValidationResult("Default value field is not in list of allowed values", obj.DefaultValue, "UserFieldDefVR_DefaultValueNotInList", "Default value field is not in list of allowed values", null));
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// True when the value is neither below the minimum nor above the maximum; a limit that is
        /// not set, or not of type T, does not bound it.
        /// </summary>
        private static bool IsWithinMinMaxValue<T>(T value, UserFieldDefinition obj) where T : IComparable
        {
            return !((obj.MinimumValue is T) && value.CompareTo(obj.MinimumValue) < 0) &&
                   !((obj.MaximumValue is T) && value.CompareTo(obj.MaximumValue) > 0);
        }
    }
}
