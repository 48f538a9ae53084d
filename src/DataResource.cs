using System;
using System.Runtime.Serialization;

namespace NationalInstruments.VeriStand.Data
{
    /// <summary>
    /// The base of every value that a parameter assignment carries; ParameterAssignmentInfoType
    /// lists the concrete types it may hold.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public abstract class DataResource
    {
    }

    /// <summary>
    /// A DataResource that carries one value of type T, given to its constructor.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public abstract class DataResource<T> : DataResource
    {
        protected DataResource(T value)
        {
            Value = value;
        }

        [DataMember(Order = 1, IsRequired = true)]
        public T Value { get; private set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class I32Value : DataResource<int>
    {
        public I32Value(int value) : base(value) { }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class BooleanValue : DataResource<bool>
    {
        public BooleanValue(bool value) : base(value) { }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class DoubleValue : DataResource<double>
    {
        public DoubleValue(double value) : base(value) { }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class I64Value : DataResource<long>
    {
        public I64Value(long value) : base(value) { }
    }

    /// <summary>
    /// Stands for no value.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class VoidValue : DataResource
    {
    }

    /// <summary>
    /// Refers to a channel of the system definition by its path.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class SystemDefinitionChannelResource : DataResource<string>
    {
        public SystemDefinitionChannelResource(string channelPath) : base(channelPath) { }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class I32ValueArray : DataResource<int[]>
    {
        public I32ValueArray(int[] value) : base(value) { }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class U32ValueArray : DataResource<uint[]>
    {
        public U32ValueArray(uint[] value) : base(value) { }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class BooleanValueArray : DataResource<bool[]>
    {
        public BooleanValueArray(bool[] value) : base(value) { }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class DoubleValueArray : DataResource<double[]>
    {
        public DoubleValueArray(double[] value) : base(value) { }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class I64ValueArray : DataResource<long[]>
    {
        public I64ValueArray(long[] value) : base(value) { }
    }

    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class U64ValueArray : DataResource<ulong[]>
    {
        public U64ValueArray(ulong[] value) : base(value) { }
    }

    /// <summary>
    /// A DoubleValueArray that keeps its own type on the wire.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class ImportedDoubleValueArray : DoubleValueArray
    {
        public ImportedDoubleValueArray(double[] value) : base(value) { }
    }

    /// <summary>
    /// The value of a channel or parameter: a scalar is an array of one value.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class DataArray
    {
        public DataArray(double[] value)
        {
            Value = value;
        }

        [DataMember(Order = 1, IsRequired = true)]
        public double[] Value { get; private set; }
    }

    /// <summary>
    /// The return value of a sequence.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.NationalInstruments.com/VeriStand/1.0")]
    public class DataValue
    {
        public DataValue(double value)
        {
            Value = value;
        }

        [DataMember(Order = 1, IsRequired = true)]
        public double Value { get; private set; }
    }
}
