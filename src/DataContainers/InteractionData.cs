namespace Encore.DataContainers
{
    /// <summary>
    /// An interaction with a patient at a point in time; the base of every recorded interaction.
    /// </summary>
    public class InteractionData
    {
        public System.DateTime InteractionTime { get; set; }
    }
}
