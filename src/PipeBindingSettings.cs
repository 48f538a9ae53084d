using System;

namespace NationalInstruments.VeriStand.Contracts
{
    /// <summary>
    /// The class containing all information for the binding used for pipe connections.
    /// </summary>
    [Serializable]
    public class PipeBindingSettings : ChannelBindingSettings
    {        
    }
}
