namespace Encore.Exception
{
    /// <summary>
    /// An error of the program's own, as opposed to one the framework raised.
    /// </summary>
    public class EncoreNetException : System.Exception
    {
        public EncoreNetException(string message) : base(message)
        {
        }
    }
}
