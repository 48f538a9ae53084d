using System;
using System.Runtime.Serialization;

namespace NationalInstruments.VeriStand
{
    /// <summary>
    /// The result that nearly every gateway operation returns.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class Error
    {
    }

    public enum ErrorCode
    {
        NIErrorServiceConfigurationReadFailure
    }

    /// <summary>
    /// Carries the ErrorCode it was made with beside its message.
    /// </summary>
    public class VeriStandException : Exception
    {
        public VeriStandException(ErrorCode errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode ErrorCode { get; private set; }
    }
}
