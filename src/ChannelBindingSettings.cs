using System;
using System.ServiceModel;
using System.Xml;

namespace NationalInstruments.VeriStand.Contracts
{
    /// <summary>
    /// The base class for all bindings used to communicate with the gateway.
    /// </summary>
    [Serializable]
    public abstract class ChannelBindingSettings
    {
        /// <summary>
        /// Timeouts are TimeSpan strings in hh:mm:ss form, so "00:10:00" means ten minutes.
        /// </summary>
        public ChannelBindingSettings()
        {
            //Setting all the properties to large values because .NET and WCF by default
            //prevent us from using large datasets with native types.  For some settings
            //we may be technically using an unlimited amount but its hard to tell what
            //queue sizes we would want to hold for instance.
            CloseTimeout                = "00:01:00";
            OpenTimeout                 = "00:01:00";
            ReceiveTimeout              = "00:10:00";
            SendTimeout                 = "00:01:00";
            TransactionFlow             = false;
            // Buffered by default; the streaming configurations set Streamed after construction.
            TransferMode                = TransferMode.Buffered;
            MaxBufferPoolSize           = int.MaxValue;
            MaxBufferSize               = int.MaxValue;
            // The connection count and the TCP listen backlog are the only limits here not raised
            // to int.MaxValue.
            MaxConnections              = 10;
            MaxReceivedMessageSize      = int.MaxValue;
            MaxItemsInObjectGraph       = int.MaxValue;
            
            // Reader quotas are replaced with a fresh instance so the raised limits apply to array
            // and string lengths in received XML as well.
            ReaderQuotas                = new XmlDictionaryReaderQuotas();
            ReaderQuotas.MaxArrayLength = int.MaxValue;
            ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            ReaderQuotas.MaxStringContentLength = int.MaxValue;            
        }

        #region Properties

        public string CloseTimeout { get; set; }
        
        public string OpenTimeout { get; set; }

        public string ReceiveTimeout { get; set; }

        public string SendTimeout { get; set; }

        public bool TransactionFlow { get; set; }

        public TransferMode TransferMode { get; set; }

        public int MaxBufferPoolSize { get; set; }

        public int MaxBufferSize { get; set; }

        public int MaxConnections { get; set; }

        public int MaxReceivedMessageSize { get; set; }

        public int MaxItemsInObjectGraph { get; set; }

        public XmlDictionaryReaderQuotas ReaderQuotas { get; set; }
        #endregion
    }
}
