namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates a serial number against the rules of its serial number type. The rules call the
    /// helpers below on the serial number being validated; positions count from 0.
    /// </summary>
    public abstract class ISerialNumberValidator : IValidator<string>
    {
        public abstract void AddValidationError(string error);

        public abstract int GetStringLength();

        public abstract bool CheckCRC16(int startPosition, int length, int CRCstartPosition, int CRCLength);

        public abstract bool StringInPosition(string stringToCheckFor, int startPosition);

        public abstract bool IsNumeric(int startPosition, int length);

        public abstract bool IsNumeric(int position);

        public abstract int GetIntegerValue(int position, int length);

        public abstract bool IsValidYYMMDDDate(int startPosition);
    }
}
