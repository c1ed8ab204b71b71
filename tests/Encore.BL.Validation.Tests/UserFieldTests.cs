/*
 * Tests the user-field definition validator, resolved by name from DIContext, and the container
 * validator that checks a value against its definition. Number fields take double values, so an
 * int or string given as a bound, list item, default or value counts as a type mismatch. Each
 * assertion compares ordered keys, which shows the reporting order: bounds first, then list items,
 * then the default.
 */
using System;
using System.Collections.Generic;
using Encore.BL.Validation.Interface;
using Encore.DataContainers.UserFields;
using Encore.DI;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Xunit;

namespace Encore.BL.Validation.Tests
{
    public class UserFieldTests
    {
        private static ValidationResults ValidateDefinition(UserFieldDefinition definition)
        {
            return ((UserFieldDefinitionValidatorBase)DIContext.GetObject("UserFieldDefinitionValidator")).Validate(definition);
        }

        private static UserFieldDefinition Number(object min, object max, object defaultValue, params object[] list)
        {
            return new UserFieldDefinition { Label = "Neck size", DataType = UserFieldDefinitionDataType.NumberField, MinimumValue = min, MaximumValue = max, DefaultValue = defaultValue, ListOfValues = new List<object>(list) };
        }

        [Fact]
        public void NumberDefinitionKeepsItsListAndDefaultWithinMinAndMax()
        {
            // The list may hold the bounds themselves: 10 and 20 are accepted with a minimum of 10
            // and a maximum of 20.
            Assert.Empty(ValidateDefinition(Number(10.0, 20.0, 15.0, 10.0, 15.0, 20.0)));
            Assert.Equal(new[] { "UserFieldDefVR_MinGreaterThanMax" }, ValidateDefinition(Number(20.0, 10.0, null)).Keys());
            // An int minimum and a string maximum each mismatch, and no min-greater-than-max key
            // is added for them.
            Assert.Equal(new[] { "UserFieldDefVR_MinValueTypeMismatch", "UserFieldDefVR_MaxValueTypeMismatch" }, ValidateDefinition(Number(1, "20", null)).Keys());
            // 25.0 in the list is above 20, the int 15 is the wrong type, and the default 25.0 is
            // out of range, reported in that order.
            Assert.Equal(new[] { "UserFieldDefVR_ListElementOutOfRange", "UserFieldDefVR_ListElementTypeMismatch", "UserFieldDefVR_DefaultValueOutOfRange" },
                ValidateDefinition(Number(10.0, 20.0, 25.0, 25.0, 15)).Keys());
            // The default is looked up in the list only when the whole list is valid.
            Assert.Equal(new[] { "UserFieldDefVR_DefaultValueNotInList" }, ValidateDefinition(Number(null, null, 12.0, 10.0, 15.0)).Keys());
            // A string default mismatches, and the empty list adds nothing.
            Assert.Equal(new[] { "UserFieldDefVR_DefaultValueTypeMismatch" }, ValidateDefinition(Number(null, null, "12")).Keys());
        }

        [Fact]
        public void DateDefinitionKeepsItsDefaultWithinMinAndMax()
        {
            var definition = new UserFieldDefinition { Label = "Study date", DataType = UserFieldDefinitionDataType.DateField, MinimumValue = new DateTime(2020, 1, 1), MaximumValue = new DateTime(2030, 1, 1), DefaultValue = new DateTime(2025, 6, 1) };
            Assert.Empty(ValidateDefinition(definition));
            definition.DefaultValue = new DateTime(2031, 1, 1);
            definition.MinimumValue = new DateTime(2040, 1, 1);
            // Minimum 2040 above maximum 2030 is reported, and the default 2031 is still checked
            // against the maximum and fails.
            Assert.Equal(new[] { "UserFieldDefVR_MinGreaterThanMax", "UserFieldDefVR_DefaultValueOutOfRange" }, ValidateDefinition(definition).Keys());
        }

        [Fact]
        public void TextDefinitionKeepsItsLengthsListAndDefaultConsistent()
        {
            var definition = new UserFieldDefinition { DataType = UserFieldDefinitionDataType.TextField, MinimumLength = 2, MaximumLength = 5, DefaultValue = "abc", ListOfValues = new List<object> { "ABC", "de" } };
            // Only the missing label fails: "abc", "ABC" and "de" all fit lengths 2 to 5.
            Assert.Equal(new[] { "UserFieldDefVR_LabelRequired" }, ValidateDefinition(definition).Keys());

            definition.Label = "Mask size";
            definition.MinimumLength = 6;
            definition.ListOfValues.Add(3);
            // With minimum length 6 over maximum 5 no text can fit, so "ABC" and "de" each fail on
            // length, the int 3 mismatches, and the default "abc" fails too.
            Assert.Equal(new[] { "UserFieldDefVR_MinLenGreaterThanMaxLen", "UserFieldDefVR_ListElementOutOfLengthRange", "UserFieldDefVR_ListElementOutOfLengthRange", "UserFieldDefVR_ListElementTypeMismatch", "UserFieldDefVR_DefaultValueOutOfLengthRange" },
                ValidateDefinition(definition).Keys());
            // A null definition gives one key, not an exception.
            Assert.Equal(new[] { "UserFieldDefVR_NullReferenceKey" }, ValidateDefinition(null).Keys());
        }

        private static string[] ValidateValue(UserFieldDefinition definition, object value)
        {
            return new UserFieldContainerValidator().Validate(new UserFieldContainer { FieldDefinition = definition, Value = value }).Keys();
        }

        [Fact]
        public void ContainerValueFitsItsDefinition()
        {
            UserFieldDefinition number = Number(10.0, 20.0, null, 10.0, 15.0);
            Assert.Empty(ValidateValue(number, 15.0));
            // 25.0 is both above 20 and absent from the list, which gives two keys.
            Assert.Equal(new[] { "UserFieldContVR_ValueOutOfRange", "UserFieldContVR_ValueNotInList" }, ValidateValue(number, 25.0));
            // The int 15 gives only the type key; range and list are not reported as well.
            Assert.Equal(new[] { "UserFieldContVR_ValueTypeMismatch" }, ValidateValue(number, 15));

            var date = new UserFieldDefinition { Label = "Study date", DataType = UserFieldDefinitionDataType.DateField };
            Assert.Empty(ValidateValue(date, new DateTime(2000, 1, 1)));
            // No bounds are set, yet 1899-01-01 fails while 2000-01-01 passes, so dates have a
            // lower limit of their own.
            Assert.Equal(new[] { "UserFieldContVR_ValueOutOfRange" }, ValidateValue(date, new DateTime(1899, 1, 1)));

            var text = new UserFieldDefinition { Label = "Mask size", DataType = UserFieldDefinitionDataType.TextField, MinimumLength = 2, MaximumLength = 3, IsRequired = true };
            // "S" is one character under the minimum of 2; the key is used as it stands.
            Assert.Equal(new[] { "UserFieldContVR_ValueLenLessThanMax" }, ValidateValue(text, "S"));
            Assert.Equal(new[] { "UserFieldContVR_ValueLenGreaterThanMax" }, ValidateValue(text, "XXXL"));
            // An empty required value gives only the required key, not a length key.
            Assert.Equal(new[] { "UserFieldContVR_ValueRequired" }, ValidateValue(text, ""));
        }

        [Fact]
        public void ContainerNeedsAValidDefinition()
        {
            Assert.Equal(new[] { "UserFieldContVR_NullReferenceKey" }, new UserFieldContainerValidator().Validate(null).Keys());
            Assert.Equal(new[] { "UserFieldContVR_UfdMissing" }, ValidateValue(null, 1.0));
            // A definition whose minimum is above its maximum makes the container report
            // UfdInvalid alone, with no further checks on 15.0.
            Assert.Equal(new[] { "UserFieldContVR_UfdInvalid" }, ValidateValue(Number(20.0, 10.0, null), 15.0));
        }
    }
}
