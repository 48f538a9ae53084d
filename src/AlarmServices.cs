/*
 * Declares the duplex WCF contracts for reading, changing and acknowledging alarms, the data types
 * they carry and the callbacks that report alarm events. Every operation returns an Error and
 * hands back its results through out parameters. IAlarmServices2 inherits the untargeted
 * operations and adds overloads that take a target string first. Each overload gets its own wire
 * name, because a WCF contract cannot expose two operations under one name. AlarmInfoType carries
 * an alarm's full settings and three AlarmFlagDataType records, and the callbacks send it back to
 * the client together with an AlarmFlag.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace NationalInstruments.VeriStand.Contracts
{
    /// <summary>
    /// Allowing sessions keeps a channel open per client, which is what lets the server call the
    /// IServiceStatusCallback implementation supplied on a duplex channel.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0"
        , SessionMode = SessionMode.Allowed, CallbackContract = typeof(IServiceStatusCallback))]
    public interface IAlarmServices : IServiceStatusSubscription
    {
        /// <summary>
        /// Returns all alarm names in one string array; the Error carries the failure, so the array
        /// should not be read when the Error reports one.
        /// </summary>
        [OperationContract]
        Error GetAlarmList([Out]out string[] alarms);
        /// <summary>
        /// Reports the three priority levels together, one flag and one name each, so a client
        /// polls all levels in a single round trip.
        /// </summary>
        [OperationContract]
        Error GetAlarmsStatus(
            [Out]out bool highAlarm,
            [Out]out bool medAlarm,
            [Out]out bool lowAlarm,
            [Out]out string highAlarmName,
            [Out]out string medAlarmName,
            [Out]out string lowAlarmName);
        /// <summary>
        /// Fetches several alarms in one call; timeout is an unsigned integer, so a negative value
        /// cannot be passed.
        /// </summary>
        [OperationContract]
        Error GetMultipleAlarmsData(
            string[] alarmNames,
            uint timeout,
            [Out] out AlarmInfoType[] alarmInfoType);
        /// <summary>
        /// Replaces an alarm's settings with one whole AlarmInfoType, whose members are all
        /// required on the wire.
        /// </summary>
        [OperationContract]
        Error SetAlarmData(
            string alarmName,
            AlarmInfoType alarmInfoType);
        [OperationContract]
        Error SetEnabledState(
            string alarmName,
            bool enabled);
        /// <summary>
        /// Mode travels as a raw byte, matching AlarmInfoType.Mode; no enum constrains its values
        /// here.
        /// </summary>
        [OperationContract]
        Error SetAlarmMode(
            string alarmName,
            byte mode);
    }

    /// <summary>
    /// Names the richer IAlarmServiceStatusCallback, so a duplex client of this contract must
    /// implement the alarm callbacks as well as the base status callback.
    /// </summary>
    [ServiceContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0"
        , SessionMode = SessionMode.Allowed, CallbackContract = typeof(IAlarmServiceStatusCallback))]
    public interface IAlarmServices2 :
        IAlarmServices
    {
        /// <summary>
        /// The explicit Name gives this overload a distinct wire operation; without it, it would
        /// clash with the inherited GetAlarmList.
        /// </summary>
        [OperationContract(Name="GetAlarmList_Target")]
        Error GetAlarmList( string target, [Out]out string[] alarms);
        /// <summary>
        /// The wire name here is singular ("GetAlarmStatus_Target"), unlike the method name, and
        /// clients matching on wire names must use it as written.
        /// </summary>
        [OperationContract(Name = "GetAlarmStatus_Target")]
        Error GetAlarmsStatus(
            string target,
            [Out]out bool highAlarm,
            [Out]out bool medAlarm,
            [Out]out bool lowAlarm,
            [Out]out string highAlarmName,
            [Out]out string medAlarmName,
            [Out]out string lowAlarmName);
        [OperationContract(Name="GetMultipleAlarmsData_Target")]
        Error GetMultipleAlarmsData(
            string target,
            string[] alarmNames,
            uint timeout,
            [Out] out AlarmInfoType[] alarmInfoType);
        [OperationContract(Name="SetAlarmData_Target")]
        Error SetAlarmData(
            string target,
            string alarmName,
            AlarmInfoType alarmInfoType);
        [OperationContract(Name="SetEnabledState_Target")]
        Error SetEnabledState(
            string target,
            string alarmName,
            bool enabled);
        [OperationContract(Name="SetAlarmMode_Target")]
        Error SetAlarmMode(
            string target,
            string alarmName,
            byte mode);
        /// <summary>
        /// Acknowledges or unacknowledges a batch of alarms on one target with a single status
        /// value applied to every listed name.
        /// </summary>
        [OperationContract]
        Error SetAlarmsAcknowledgementStatus(
            string target,
            string[] alarmNames,
            AcknowledgementStatus status);
        /// <summary>
        /// Registration is keyed by target and alarm name; UnregisterForAlarmChange takes the same
        /// pair.
        /// </summary>
        [OperationContract]
        Error RegisterForAlarmChange(string target, string alarm);
        [OperationContract]
        Error UnregisterForAlarmChange(string target, string alarm);
    }

    /// <summary>
    /// Values are fixed at 0 and 1 so the numeric meaning stays stable however the enum is extended
    /// or reordered.
    /// </summary>
    public enum AcknowledgementStatus
    {
        Unacknowledged = 0,
        Acknowledged = 1
    }
    
    /// <summary>
    /// Only members marked EnumMember can be serialized; all four are marked, including All.
    /// </summary>
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public enum AlarmFlag
    {
        [EnumMember]
        Set,
        [EnumMember]
        Acknowledged,
        [EnumMember]
        Cleared,
        [EnumMember]
        All
    } ;

    /// <summary>
    /// Fields are written in the stated Order, and deserialization fails when any of them is
    /// absent, since each is IsRequired.
    /// </summary>
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class AlarmFlagDataType
    {
        [DataMember(IsRequired=true,Order=1)]
        public bool IsActive;
        [DataMember(IsRequired = true, Order = 2)]
        public double Value;
        [DataMember(IsRequired = true, Order = 3)]        
        public System.DateTime AbsoluteTime;

        /// <summary>
        /// There is no parameterless constructor; the data contract serializer does not need one,
        /// because it builds instances without running constructors.
        /// </summary>
        public AlarmFlagDataType(bool isActive, double value, System.DateTime absoluteTime)
        {
            this.IsActive = isActive;
            this.Value = value;
            this.AbsoluteTime = absoluteTime;
        }
    }

    /// <summary>
    /// All nineteen members are required, so a sender must fill every string and flag object, even
    /// when an alarm does not use them.
    /// </summary>
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class AlarmInfoType
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string WatchChannel;
        [DataMember(IsRequired = true, Order = 2)]
        public double HighLimit;
        /// <summary>
        /// Each limit comes as a number, an IsConstant flag and a channel name.
        /// </summary>
        [DataMember(IsRequired = true, Order = 3)]
        public double LowLimit;
        [DataMember(IsRequired = true, Order = 4)]
        public bool HighLimitIsConstant;
        [DataMember(IsRequired = true, Order = 5)]
        public string HighLimitChannelName;
        [DataMember(IsRequired = true, Order = 6)]
        public bool LowLimitIsConstant;
        [DataMember(IsRequired = true, Order = 7)]
        public string LowLimitChannelName;
        [DataMember(IsRequired = true, Order = 8)]
        public double DelayDuration;
        [DataMember(IsRequired = true, Order = 9)]
        public double TripValue;
        [DataMember(IsRequired = true, Order = 10)]
        public string ProcedureName;
        [DataMember(IsRequired = true, Order = 11)]
        public uint Priority;
        [DataMember(IsRequired = true, Order = 12)]
        public byte State;
        [DataMember(IsRequired = true, Order = 13)]
        public byte Mode;
        [DataMember(IsRequired = true, Order = 14)]
        public uint GroupNumber;
        [DataMember(IsRequired = true, Order = 15)]
        public string Name;
        [DataMember(IsRequired = true, Order = 16)]
        public string FullName;
        /// <summary>
        /// Set, acknowledge and cleared states each get their own flag object holding activity,
        /// value and timestamp.
        /// </summary>
        [DataMember(IsRequired = true, Order = 17)]
        public AlarmFlagDataType SetFlag;
        [DataMember(IsRequired = true, Order = 18)]
        public AlarmFlagDataType AcknowledgeFlag;
        [DataMember(IsRequired = true, Order = 19)]
        public AlarmFlagDataType ClearedFlag;
    }

    /// <summary>
    /// All three callbacks are one-way, so the server sends them without waiting for a reply, and a
    /// client fault does not reach the caller.
    /// </summary>
    public interface IAlarmServiceStatusCallback : IServiceStatusCallback
    {
        /// <summary>
        /// Reports a triggered alarm as separate scalar arguments rather than an AlarmInfoType.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnAlarmTrigger2(
            string target,
            string alarm_name,
            double value,
            double system_time,
            string message,
            uint priority,
            string path);

        [OperationContract(IsOneWay = true)]
        void OnAlarmReset(
            string target,
            AlarmInfoType data);

        /// <summary>
        /// Pairs the alarm's full data with an AlarmFlag that names which state changed.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NotifyAlarmChange(
            string target,
            AlarmInfoType alarmInfo,
            AlarmFlag flag);
    }
}
