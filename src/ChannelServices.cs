/*
 * Lets a client register or unregister individual channels for value monitoring over a duplex WCF
 * contract. Values come back as one-way callbacks carrying a map from channel name to DataArray.
 */
using System.Collections.Generic;
using System.ServiceModel;
using NationalInstruments.VeriStand.Data;


namespace NationalInstruments.VeriStand.Contracts
{
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0",
        SessionMode = SessionMode.Allowed, CallbackContract = typeof(IChannelServiceStatusCallback))]    
    public interface IChannelServices : IServiceStatusSubscription
    {
        [OperationContract]
        Error RegisterChannelValueMonitor(string channelName);
        [OperationContract]
        Error UnRegisterChannelValueMonitor(string channelName);  
    }

    public interface IChannelServiceStatusCallback : IServiceStatusCallback
    {
        /// <summary>
        /// One-way, so the server does not block on slow clients; several channels can arrive in
        /// one batch.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        //Data rate of the channel indicates whether each channel is subscribed or not.
        void OnChannelValueChangeNotification(Dictionary<string, DataArray> channels);
    }
}
