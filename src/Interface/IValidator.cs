using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Base of every validator: validates one object of type T and returns all its failures.
    /// </summary>
    public abstract class IValidator<T>
    {
        public abstract ValidationResults Validate(T obj);
    }
}
