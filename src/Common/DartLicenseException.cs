/*
 * Licensing error; internal constructors let only this assembly throw it, though any caller may
 * catch it.
 */
using System;

namespace Dart.Common
{
    [Serializable]
    public class DartLicenseException : Exception
    {
        internal DartLicenseException(string message) : base(message) { }

        internal DartLicenseException(string message, Exception innerException) : base(message, innerException) { }
    }
}
