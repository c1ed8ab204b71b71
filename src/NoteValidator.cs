/*
 * Validates a note in two stages: first a NotNullValidator check on the note itself, then, only if
 * that passed, a check of its text length.
 */
#region Using Statements


using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using Encore.DataContainers.Communications;
using Encore.BL.Validation.Interface;
using Encore.Utilities;

#endregion

namespace Encore.BL.Validation
{
    public class NoteValidator : INoteValidator
    {
        public override ValidationResults Validate(Note obj)
        {
            ValidationResults results = new ValidationResults();

            // validations are not null
            NotNullValidator nullVal = new NotNullValidator();

            results.AddAllResults(nullVal.Validate(obj));

            // The gate keeps ValidateNoteText from dereferencing a null note; a null note yields
            // only the not-null result.
            if (results.IsValid)
            {
                results.AddAllResults(this.ValidateNoteText(obj));
            }

            return results;
        }
        private ValidationResults ValidateNoteText(Note note)
        {
            var results = new ValidationResults();

            // Text must be 1 to 1000 characters with no trimming: a single space passes, exactly
            // 1000 characters pass, 1001 fail, and null or empty text fails.
            if (string.IsNullOrEmpty(note.Text) || (note.Text != null && note.Text.Length > 1000))
            {
                results.AddResult(new ValidationResult(
                    "The note's text is invalid. The note's text must contain at least one" +
                    " character and no more than 1000 characters.",
                    note.Text, "NoteDataVR_NoteTextInvalid", "NoteDataVR_NoteTextInvalid", null));
            }

            return results;
        }
    }
}
