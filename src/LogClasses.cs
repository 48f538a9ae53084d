/*
 * Describes a data-logging session for the wire: target file, trigger, limits, rate, file-level
 * properties and the channels to record. Every LogInfoType member is required on the wire, while
 * only a channel's path is required.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NationalInstruments.VeriStand.Contracts
{
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class LogInfoType
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string file_path;
        [DataMember(Order = 2, IsRequired = true)]
        public string description;
        [DataMember(Order = 3, IsRequired = true)]
        public byte trigger_type;
        [DataMember(Order = 4, IsRequired = true)]
        public string trigger_channel;
        [DataMember(Order = 5, IsRequired = true)]
        public double high_limit;
        [DataMember(Order = 6, IsRequired = true)]
        public double low_limit;
        [DataMember(Order = 7, IsRequired = true)]
        public Dictionary<string, string> root_properties;
        [DataMember(Order = 8, IsRequired = true)]
        public LogChannelType[] channels;
        [DataMember(Order = 9, IsRequired = true)]
        public bool replace_file;
        [DataMember(Order = 10, IsRequired = true)]
        public double rate;

        /// <summary>
        /// Only code that calls this constructor gets an empty dictionary; the data contract
        /// serializer skips constructors, so a received instance takes root_properties from the
        /// message.
        /// </summary>
        public LogInfoType()
        {
            root_properties = new Dictionary<string, string>();
        }
    }

    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class LogChannelType
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string channel_path;
        /// <summary>
        /// Name, group and properties may be missing from the message, and since no constructor
        /// sets them they are then null.
        /// </summary>
        [DataMember(Order = 2, IsRequired = false)]
        public string channel_name;
        [DataMember(Order = 3, IsRequired = false)]
        public string channel_group;
        [DataMember(Order = 4, IsRequired = false)]
        public Dictionary<string, string> properties;
    }
}
