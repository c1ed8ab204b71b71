using Encore.BL.Validation;
using Encore.DataContainers.BusinessUnits;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.DataContainers.People
{
    /// <summary>
    /// A patient: the person, the office that serves them, their physicians and their preferences.
    /// </summary>
    public class Patient
    {
        public PersonData AssociatedPerson { get; set; }
        public OfficeDetail DmeOffice { get; set; }
        public OfficeDetail SleepLab { get; set; }
        public Physician SleepDoc { get; set; }
        public Physician Pcp { get; set; }
        public PreferredContactMethods PreferredContactMethod { get; set; }
        public System.DateTime? BirthDate { get; set; }
        public string Comments { get; set; } = string.Empty;
        public string CompanyPatientId { get; set; } = string.Empty;
        public string PatientGovIssuedId { get; set; } = string.Empty;
        public string BestTimeToContact { get; set; } = string.Empty;

        /// <summary>
        /// The patient's own rules: its person, that person's address and contact methods, each
        /// checked by its validator when it is there.
        /// </summary>
        public ValidationResults Validate()
        {
            var results = new ValidationResults();

            if (AssociatedPerson != null)
            {
                results.AddAllResults(new PersonValidator().Validate(AssociatedPerson));

                if (AssociatedPerson.Address != null)
                {
                    results.AddAllResults(new AddressValidator().Validate(AssociatedPerson.Address));
                }

                if (AssociatedPerson.ContactMethods != null)
                {
                    results.AddAllResults(new ContactMethodsValidator().Validate(AssociatedPerson.ContactMethods));
                }
            }

            return results;
        }
    }
}
