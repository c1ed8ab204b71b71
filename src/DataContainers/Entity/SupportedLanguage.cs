namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The languages the program is offered in.
    /// </summary>
    public enum SupportedLanguage
    {
        English = 1,
        French = 2,
        German = 3,
        Spanish = 4,
    }
}
