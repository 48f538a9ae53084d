/*
 * Describes one node of a browsable tree for the wire: its name and full path, whether it is a
 * channel, the channel's unit, dimensions and type, waveform details and a value table. All twelve
 * members are required, so non-channel nodes must still send values for the channel fields.
 */
using System.Runtime.Serialization;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.Contracts
{
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class NodeInfoType
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Name;

        [DataMember(Order = 2, IsRequired = true)]
        public string FullPath;

        [DataMember(Order = 3, IsRequired = true)]
        public bool IsChannel;

        [DataMember(Order = 4, IsRequired = true)]
        public uint ChannelProperty;

        [DataMember(Order = 5, IsRequired = true)]
        public string ChannelUnit;

        /// <summary>
        /// Row and column counts are unsigned, so a negative dimension cannot be sent.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public uint ChannelRowDimension;

        [DataMember(Order = 7, IsRequired = true)]
        public uint ChannelColumnDimension;

        [DataMember(Order = 8, IsRequired = true)]
        public string Type;
        
        [DataMember(Order = 9, IsRequired = true)]
        public bool IsWaveform;

        [DataMember(Order = 10, IsRequired = true)]
        public WaveformTypeDataType WaveformDataType;

        /// <summary>
        /// Names and values come as two separate arrays; nothing in this type ties their lengths
        /// together.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public string[] ChannelValueTableNames;

        [DataMember(Order = 12, IsRequired = true)]
        public double[] ChannelValueTableValues;
    }
}
