using Encore.DataContainers.Prescription;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates EquipmentData objects.
    /// </summary>
    public abstract class IEquipmentValidator : IValidator<EquipmentData>
    {
    }
}
