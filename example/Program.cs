// Validates a few containers through the library, as a caller would, and prints each result's
// key and message.
using System;
using Encore.BL.Validation;
using Encore.BL.Validation.Interface;
using Encore.DataContainers;
using Encore.DataContainers.BusinessUnits;
using Encore.DI;
using Microsoft.Practices.EnterpriseLibrary.Validation;

public static class Program
{
    public static void Main()
    {
        // Only Street1 and City are set; every other part keeps its empty-string default.
        Print("good address", new AddressValidator().Validate(new AddressData { Street1 = "1 Main Street", City = "Springfield" }));
        // Street1 has 101 characters and State has 51, while City stays empty.
        Print("bad address", new AddressValidator().Validate(new AddressData { Street1 = new string('x', 101), State = new string('y', 51) }));

        var goodVic = new ComplianceVICInteractionData
        {
            InteractionTime = DateTime.UtcNow.Date,
            StartDateFromDevice = DateTime.UtcNow.Date.AddDays(-30),
            DaysMoreThan4Hours = 25,
        };
        // The checkcode is computed from the same start date and the same count of 25 that the
        // container holds.
        goodVic.Checkcode = Encore.Utilities.Checksum.GetChecksumComplianceVIC(goodVic.StartDateFromDevice, 25);
        Print("good compliance VIC", new ComplianceVICValidator().Validate(goodVic));
        // The checkcode was computed for 25 days, so setting this same object to 26 leaves the two
        // out of step.
        goodVic.DaysMoreThan4Hours = 26;
        Print("compliance VIC with a changed day count", new ComplianceVICValidator().Validate(goodVic));

        // The validator is resolved by name from DIContext, whose static constructor registers
        // this name; a name that was never registered throws EncoreNetException.
        var officeValidator = (IOfficeDetailValidator)DIContext.GetObject("OfficeDetailValidator");
        // A TimeZone of 0 lies below the ids, which start at 1.
        Print("bad office", officeValidator.Validate(new OfficeDetail { Email = "not an address", TimeZone = 0 }));
    }

    private static void Print(string what, ValidationResults results)
    {
        // A valid set prints only "valid", without its count.
        Console.WriteLine(what + ": " + (results.IsValid ? "valid" : results.Count + " result(s)"));
        foreach (ValidationResult result in results)
        {
            Console.WriteLine("  " + result.Key + ": " + result.Message);
        }
    }
}
