/*
 * Declares two separate WCF calibration contracts and a callback. ICalibrationServices gets and
 * sets a channel's full scaling description: scale type, coefficients, type codes, the
 * cold-junction channel, offset and scale. ICalibrationServices2 does not inherit from it. It
 * works only with coefficient arrays, can remove a calibration and reports whether legacy
 * calibration is in use. Its callback pushes the same coefficient and remove values to
 * subscribers.
 */
using System.ServiceModel;
using System.Runtime.InteropServices;


namespace NationalInstruments.VeriStand.Contracts
{
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed, CallbackContract = typeof(IServiceStatusCallback))]
    public interface ICalibrationServices : IServiceStatusSubscription
    {
        /// <summary>
        /// Returns every part of a calibration through out parameters; the type codes are raw
        /// ushorts with no enum behind them here.
        /// </summary>
        [OperationContract]
        Error GetCalibration(string channelName,
                              [Out] out ushort scaleType,
                              [Out] out double[] coefficients,
                              [Out] out ushort type,
                              [Out] out ushort units,
                              [Out] out ushort cjcType,
                              [Out] out string cjcChannelName,
                              [Out] out double offset,
                              [Out] out double scale);
        /// <summary>
        /// Takes the same values in the same order as GetCalibration returns them, so a read result
        /// can be passed straight back; the third code is named thermocoupleType here but type on
        /// the getter.
        /// </summary>
        [OperationContract]
        Error SetCalibration(string channelName, 
                              ushort scaleType, 
                              double[] coefficients, 
                              ushort thermocoupleType, 
                              ushort units, 
                              ushort cjcType, 
                              string cjcChannelName, 
                              double offset, 
                              double scale);      
        /// <summary>
        /// Reads many channels in one call; the out array lacks the Out attribute used elsewhere,
        /// which has no effect on a C# out parameter.
        /// </summary>
        [OperationContract]
        Error GetRawValues(string[] channelNames, out double[] values);
    }

    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed, CallbackContract = typeof(ICalibrationServicesStatusCallback))]
    public interface ICalibrationServices2 : IServiceStatusSubscription
    {
        /// <summary>
        /// Only coefficients come back here; scale type, units and the cold-junction settings are
        /// not part of this contract.
        /// </summary>
        [OperationContract]
        Error GetCalibration(string channelName,
                              [Out] out double[] coefficients);
        [OperationContract]
        Error GetRawValues(string[] channelNames, out double[] values);
        [OperationContract]
        Error SetCalibration(string channelName,
            double[] coefficients,
             bool remove);
        [OperationContract]
        Error IsUsingLegacyCalibration([Out]out bool isLegacy);
    }

    /// <summary>
    /// OnCalibrationUpdate mirrors SetCalibration's arguments, so a subscriber sees the same
    /// coefficients and remove flag a setter sent.
    /// </summary>
    public interface ICalibrationServicesStatusCallback : IServiceStatusCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnCalibrationUpdate(string channelName,
            double[] coefficients,
            bool remove);
    }
}
