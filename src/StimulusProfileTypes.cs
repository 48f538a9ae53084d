/*
 * Defines the data contracts for a stimulus profile session, which lists sequence calls, each with
 * its own parameter assignments. Members are private fields marked DataMember, so the serializer
 * writes the fields directly, and the read-only properties expose them. Values are fixed at
 * construction, though some properties return stored arrays that callers can still modify.
 * ParameterAssignmentInfoType lists known types so its DataResource field can carry the concrete
 * value classes across the wire.
 */
using System;
using System.Runtime.Serialization;
using NationalInstruments.VeriStand.Data;


namespace NationalInstruments.VeriStand.Contracts
{
    /// <summary>
    /// Serializable and DataContract together let the same type travel through both binary and
    /// data-contract serialization.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class StimulusProfileSessionData
    {
        [DataMember(Order = 1, IsRequired = true)]
        private string m_name;
        [DataMember(Order = 2, IsRequired = true)]
        private SequenceCallInfoType[] m_sequences;
        [DataMember(Order = 3, IsRequired = true)]
        private string[] m_sequence_names;
        [DataMember(Order = 4, IsRequired = true)]
        private string m_description;
        [DataMember(Order = 5, IsRequired = true)]
        private bool m_remote;

        #region Constructors

        //Retain the old constructor so that naive clients don't break
        public StimulusProfileSessionData(string name, string[] sequence_names, SequenceCallInfoType[] sequence_calls, string description)
        {
            // Both arrays are stored by reference, so the caller and this object share them.
            m_name = name;
            m_sequences = sequence_calls;
            m_sequence_names = sequence_names;
            m_description = description;

            //You can't initiate sessions remotely pre-ViperAPI
            m_remote = false;
        }

        /// <summary>
        /// Same as the four-argument constructor but with the remote flag set by the caller.
        /// </summary>
        public StimulusProfileSessionData(string name, string[] sequence_names, SequenceCallInfoType[] sequence_calls, string description, bool remote_session)
        {
            m_name = name;
            m_sequences = sequence_calls;
            m_sequence_names = sequence_names;
            m_description = description;
            m_remote = remote_session;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns the stored array itself; changing its elements changes this session's data.
        /// </summary>
        public SequenceCallInfoType[] SequenceCalls
        {
            get
            {
                return m_sequences;
            }
        }

        public string[] SequenceNames
        {
            get
            {
                return m_sequence_names;
            }
        }

        public string Description
        {
            get
            {
                return m_description;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// False unless the five-argument constructor was given true.
        /// </summary>
        public bool Remote_Session
        {
            get
            {
                return m_remote;
            }
        }

        #endregion
    }

    /// <summary>
    /// Private DataMember fields keep the wire shape independent of the property names.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class SequenceCallInfoType
    {
        [DataMember(Order = 1, IsRequired = true)]
        private string m_sequence_path;
        [DataMember(Order = 2, IsRequired = true)]
        private string m_target;
        [DataMember(Order = 3, IsRequired = true)]
        private ParameterAssignmentInfoType[] m_variables;
        [DataMember(Order = 4, IsRequired = true)]
        private bool m_debug;
        [DataMember(Order = 5, IsRequired = true)]
        private double m_timeoutms;
        [DataMember(Order = 6, IsRequired = true)]
        private bool m_remote_sequence;
        [DataMember(Order = 7, IsRequired = true)]
        private int m_group_number;

        #region Constructors

        /// <summary>
        /// The four constructors differ only in Remote_Sequence and GroupNumber; when one is
        /// omitted it defaults to false or -1.
        /// </summary>
        public SequenceCallInfoType(string SequencePath, string Target, ParameterAssignmentInfoType[] ParameterAssignments, bool Debug, double Timeout)
        {
            m_sequence_path = SequencePath;
            m_target = Target;
            // Shallow clone: later changes to the caller's array do not reach this object, but the
            // elements are shared. A null array throws here.
            m_variables = (ParameterAssignmentInfoType[])ParameterAssignments.Clone();
            m_debug = Debug;
            m_timeoutms = Timeout;
            m_remote_sequence = false;
            // -1 stands for no group number given, as the constructors that take one store it
            // instead.
            m_group_number = -1;
        }
        public SequenceCallInfoType(string SequencePath, string Target, ParameterAssignmentInfoType[] ParameterAssignments, bool Debug, double Timeout, int GroupNumber)
        {
            m_sequence_path = SequencePath;
            m_target = Target;
            m_variables = (ParameterAssignmentInfoType[])ParameterAssignments.Clone();
            m_debug = Debug;
            m_timeoutms = Timeout;
            m_remote_sequence = false;
            m_group_number = GroupNumber;
        }

        public SequenceCallInfoType(string SequencePath, string Target, ParameterAssignmentInfoType[] ParameterAssignments, bool Debug, double Timeout, bool Remote_Sequence)
        {
            m_sequence_path = SequencePath;
            m_target = Target;
            m_variables = (ParameterAssignmentInfoType[])ParameterAssignments.Clone();
            m_debug = Debug;
            m_timeoutms = Timeout;
            m_remote_sequence = Remote_Sequence;
            m_group_number = -1;
        }
        public SequenceCallInfoType(string SequencePath, string Target, ParameterAssignmentInfoType[] ParameterAssignments, bool Debug, double Timeout, bool Remote_Sequence, int GroupNumber)
        {
            m_sequence_path = SequencePath;
            m_target = Target;
            m_variables = (ParameterAssignmentInfoType[])ParameterAssignments.Clone();
            m_debug = Debug;
            m_timeoutms = Timeout;
            m_remote_sequence = Remote_Sequence;
            m_group_number = GroupNumber;

        }
        #endregion

        #region Properties
        public string SequencePath
        {
            get
            {
                return m_sequence_path;
            }
        }

        public string Target
        {
            get
            {
                return m_target;
            }
        }

        /// <summary>
        /// Returns a new shallow copy on each call, so replacing entries in the result leaves the
        /// stored list unchanged.
        /// </summary>
        public ParameterAssignmentInfoType[] ParameterAssignments
        {
            get
            {
                return (ParameterAssignmentInfoType[])m_variables.Clone();
            }
        }

        public bool Debug
        {
            get
            {
                return m_debug;
            }
        }

        /// <summary>
        /// Returns the value stored from the constructor's Timeout argument unchanged, with no unit
        /// conversion.
        /// </summary>
        public double Timeout
        {
            get
            {
                return m_timeoutms;
            }
        }

        public bool Is_Remote_Sequence
        {
            get
            {
                return m_remote_sequence;
            }
        }

        public int GroupNumber
        {
            get
            {
                return m_group_number;
            }
        }
        #endregion
    }

    /// <summary>
    /// The known types tell the data contract serializer which DataResource subclasses may appear
    /// in parameterValue; a subclass not listed fails to serialize.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]    
    [KnownType(typeof(I32Value))]
    [KnownType(typeof(BooleanValue))]
    [KnownType(typeof(DoubleValue))]
    [KnownType(typeof(I64Value))]
    [KnownType(typeof(VoidValue))]
    [KnownType(typeof(SystemDefinitionChannelResource))]
    [KnownType(typeof(I32ValueArray))]
    [KnownType(typeof(U32ValueArray))]
    [KnownType(typeof(BooleanValueArray))]
    [KnownType(typeof(DoubleValueArray))]
    [KnownType(typeof(I64ValueArray))]
    [KnownType(typeof(U64ValueArray))]
    [KnownType(typeof(ImportedDoubleValueArray))]
    public class ParameterAssignmentInfoType
    {
        [DataMember(Order = 1, IsRequired = true)]
        private string parameterName;
        [DataMember(Order = 2, IsRequired = true)]
        private DataResource parameterValue;

        #region Constructors

        /// <summary>
        /// Stores the value by reference, with no copy.
        /// </summary>
        public ParameterAssignmentInfoType(string ParameterName, DataResource ParameterValue)
        {
            parameterName = ParameterName;
            parameterValue = ParameterValue;
        }
        #endregion

        #region Properties
        
        public string ParameterName
        {
            get
            {
                return parameterName;
            }
        }

        public DataResource ParameterValue
        {
            get
            {
                return parameterValue;
            }
        }


        #endregion
    }
}
