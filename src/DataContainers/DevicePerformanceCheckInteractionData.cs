using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.PerformanceCheck;

namespace Encore.DataContainers
{
    /// <summary>
    /// The codes a device showed at the end of a performance check.
    /// </summary>
    public class DevicePerformanceCheckInteractionData : InteractionData
    {
        public List<PerformanceCheckCodeRaw> PerformanceCodes { get; set; } = new List<PerformanceCheckCodeRaw>();
    }
}
