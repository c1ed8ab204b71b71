using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates AddressData objects.
    /// </summary>
    public abstract class IAddressValidator : IValidator<AddressData>
    {
    }
}
