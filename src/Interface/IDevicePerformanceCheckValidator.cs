using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates DevicePerformanceCheckInteractionData objects.
    /// </summary>
    public abstract class IDevicePerformanceCheckValidator : IValidator<DevicePerformanceCheckInteractionData>
    {
    }
}
