using System;

namespace NationalInstruments.VeriStand.Contracts
{
    /// <summary>
    /// The class containing all information for the binding used for TCP connections.
    /// </summary>
    [Serializable]
    public class TcpBindingSettings : ChannelBindingSettings
    {
        public TcpBindingSettings()
        {            
            // Keeps the TCP backlog at the same small default as MaxConnections, unlike the other
            // raised limits.
            ListenBackLog = 10; 
            PortSharingEnabled = false;
        }

        public int ListenBackLog { get; set; }
        
        public bool PortSharingEnabled { get; set; }
    }        
}
