/*
 * Round-trips the data contracts through DataContractSerializer and compares every member that
 * comes back, so a renamed, reordered or retyped member shows up as a failed assert. Write
 * serializes to UTF-8 XML text, Read parses such text back as the given root type, and RoundTrip
 * chains the two. The alarm test also edits the written XML to show that a required member cannot
 * be left out. Parameter values are held as the abstract DataResource, so the asserts also check
 * that each concrete subtype comes back rather than a base type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using NationalInstruments.VeriStand.Contracts;
using NationalInstruments.VeriStand.Data;
using NationalInstruments.VeriStand.SystemStorage;
using Xunit;

namespace Contracts.Tests
{
    public class DataContractTests
    {
        private static string Write<T>(T value)
        {
            // ToArray copies out the whole stream after writing, so no position reset is needed
            // before decoding.
            var stream = new MemoryStream();
            new DataContractSerializer(typeof(T)).WriteObject(stream, value);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }

        private static T Read<T>(string xml)
        {
            // typeof(T) is the expected root type; a document whose root element or required
            // members do not match makes ReadObject throw SerializationException, which the alarm
            // test relies on.
            return (T)new DataContractSerializer(typeof(T)).ReadObject(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));
        }

        private static T RoundTrip<T>(T value)
        {
            return Read<T>(Write(value));
        }

        [Fact]
        public void StimulusProfileSessionKeepsSequencesAndParameterValueTypes()
        {
            // The first call covers a signed scalar, a boolean, a channel path and VoidValue,
            // which has no Value member at all, so even that empty derived type must come back as
            // itself.
            var first = new ParameterAssignmentInfoType[]
            {
                new ParameterAssignmentInfoType("count", new I32Value(-4)),
                new ParameterAssignmentInfoType("enabled", new BooleanValue(true)),
                new ParameterAssignmentInfoType("channel", new SystemDefinitionChannelResource("Targets/Controller/Channel 1")),
                new ParameterAssignmentInfoType("nothing", new VoidValue()),
            };
            // ulong.MaxValue checks that the full unsigned 64-bit range survives, and
            // ImportedDoubleValueArray checks that a subclass of DoubleValueArray is not read back
            // as its base.
            var second = new ParameterAssignmentInfoType[]
            {
                new ParameterAssignmentInfoType("masks", new U64ValueArray(new ulong[] { ulong.MaxValue, 3 })),
                new ParameterAssignmentInfoType("imported", new ImportedDoubleValueArray(new[] { 1.5, -2.25 })),
            };
            // The first call uses the five-argument constructor and the second the seven-argument
            // one, so the asserts below also show what the shorter one fills in.
            var session = new StimulusProfileSessionData("session", new[] { "a", "b" },
                new[]
                {
                    new SequenceCallInfoType("a.nivsseq", "Controller", first, true, 250.0),
                    new SequenceCallInfoType("b.nivsseq", "Target2", second, false, 10.0, true, 3),
                },
                "two calls", true);

            var back = RoundTrip(session);

            Assert.Equal("session", back.Name);
            Assert.Equal(new[] { "a", "b" }, back.SequenceNames);
            Assert.Equal("two calls", back.Description);
            Assert.True(back.Remote_Session);
            SequenceCallInfoType a = back.SequenceCalls[0], b = back.SequenceCalls[1];
            // Worked case: the first call never passed a remote flag or a group number, yet it
            // comes back with false and -1, the values the shorter constructor gives.
            Assert.Equal(("a.nivsseq", "Controller", true, 250.0, false, -1), (a.SequencePath, a.Target, a.Debug, a.Timeout, a.Is_Remote_Sequence, a.GroupNumber));
            Assert.Equal(("b.nivsseq", "Target2", false, 10.0, true, 3), (b.SequencePath, b.Target, b.Debug, b.Timeout, b.Is_Remote_Sequence, b.GroupNumber));
            Assert.Equal("count", a.ParameterAssignments[0].ParameterName);
            Assert.Equal(-4, Assert.IsType<I32Value>(a.ParameterAssignments[0].ParameterValue).Value);
            Assert.True(Assert.IsType<BooleanValue>(a.ParameterAssignments[1].ParameterValue).Value);
            Assert.Equal("Targets/Controller/Channel 1", Assert.IsType<SystemDefinitionChannelResource>(a.ParameterAssignments[2].ParameterValue).Value);
            Assert.IsType<VoidValue>(a.ParameterAssignments[3].ParameterValue);
            Assert.Equal(new[] { ulong.MaxValue, 3UL }, Assert.IsType<U64ValueArray>(b.ParameterAssignments[0].ParameterValue).Value);
            // Assert.IsType demands the exact runtime type, so a plain DoubleValueArray coming
            // back here would fail even with matching values.
            Assert.Equal(new[] { 1.5, -2.25 }, Assert.IsType<ImportedDoubleValueArray>(b.ParameterAssignments[1].ParameterValue).Value);

            // The getter hands out a copy, so changing it leaves the call as it was.
            a.ParameterAssignments[0] = null;
            Assert.NotNull(a.ParameterAssignments[0]);
        }

        [Fact]
        public void AlarmInfoComesBackWholeAndIsRejectedWithoutARequiredMember()
        {
            // A fixed UTC moment makes the three flag times exact and distinct, one second apart.
            var when = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            // HighLimitChannelName is an empty string rather than null, so the test also checks
            // that empty text comes back as empty.
            var alarm = new AlarmInfoType
            {
                WatchChannel = "Targets/Controller/Temperature", HighLimit = 90, LowLimit = -5,
                HighLimitIsConstant = true, HighLimitChannelName = "", LowLimitIsConstant = false,
                LowLimitChannelName = "Targets/Controller/Low", DelayDuration = 0.5, TripValue = 91.5,
                ProcedureName = "Shutdown", Priority = 2, State = 1, Mode = 3, GroupNumber = 7,
                Name = "Overheat", FullName = "Alarms/Overheat",
                SetFlag = new AlarmFlagDataType(true, 91.5, when),
                AcknowledgeFlag = new AlarmFlagDataType(false, 0, when.AddSeconds(1)),
                ClearedFlag = new AlarmFlagDataType(false, -1, when.AddSeconds(2)),
            };

            string xml = Write(alarm);
            var back = Read<AlarmInfoType>(xml);

            Assert.Equal(("Targets/Controller/Temperature", 90.0, -5.0, true, ""), (back.WatchChannel, back.HighLimit, back.LowLimit, back.HighLimitIsConstant, back.HighLimitChannelName));
            Assert.Equal((false, "Targets/Controller/Low", 0.5, 91.5, "Shutdown"), (back.LowLimitIsConstant, back.LowLimitChannelName, back.DelayDuration, back.TripValue, back.ProcedureName));
            // The literals carry the member types, uint for Priority and GroupNumber and byte for
            // State and Mode, so both tuples have the same type and compare member by member.
            Assert.Equal((2u, (byte)1, (byte)3, 7u, "Overheat", "Alarms/Overheat"), (back.Priority, back.State, back.Mode, back.GroupNumber, back.Name, back.FullName));
            Assert.Equal((true, 91.5, when), (back.SetFlag.IsActive, back.SetFlag.Value, back.SetFlag.AbsoluteTime));
            Assert.Equal(when.AddSeconds(1), back.AcknowledgeFlag.AbsoluteTime);
            Assert.Equal(-1.0, back.ClearedFlag.Value);
            Assert.Equal(AlarmFlag.Cleared, RoundTrip(AlarmFlag.Cleared));
            Assert.Equal(AcknowledgementStatus.Acknowledged, RoundTrip(AcknowledgementStatus.Acknowledged));

            var doc = XDocument.Parse(xml);
            // The element is looked up in the root's own namespace, the one the serializer wrote,
            // and removed from otherwise valid XML.
            doc.Root.Element(doc.Root.Name.Namespace + "TripValue").Remove();
            // Reading without TripValue must fail, which holds only while that member stays marked
            // as required.
            Assert.Throws<SerializationException>(() => Read<AlarmInfoType>(doc.ToString()));
        }

        [Fact]
        public void NodeInfoAndLogInfoComeBackWhole()
        {
            // WaveformDataType is set to ComplexDouble, not the enum's zero value, so a member
            // dropped in serialization would come back as Double and fail the assert.
            var node = new NodeInfoType
            {
                Name = "Spectrum", FullPath = "Targets/Controller/Spectrum", IsChannel = true, ChannelProperty = 4,
                ChannelUnit = "V", ChannelRowDimension = 2, ChannelColumnDimension = 3, Type = "Waveform",
                IsWaveform = true, WaveformDataType = WaveformTypeDataType.ComplexDouble,
                ChannelValueTableNames = new[] { "Off", "On" }, ChannelValueTableValues = new[] { 0.0, 1.0 },
            };
            var back = RoundTrip(node);
            Assert.Equal(("Spectrum", "Targets/Controller/Spectrum", true, 4u, "V"), (back.Name, back.FullPath, back.IsChannel, back.ChannelProperty, back.ChannelUnit));
            Assert.Equal((2u, 3u, "Waveform", true, WaveformTypeDataType.ComplexDouble), (back.ChannelRowDimension, back.ChannelColumnDimension, back.Type, back.IsWaveform, back.WaveformDataType));
            Assert.Equal(new[] { "Off", "On" }, back.ChannelValueTableNames);
            Assert.Equal(new[] { 0.0, 1.0 }, back.ChannelValueTableValues);

            var log = new LogInfoType
            {
                file_path = "/logs/run.tdms", description = "run", trigger_type = 1, trigger_channel = "Trigger",
                high_limit = 5, low_limit = -5, replace_file = true, rate = 100,
                channels = new[]
                {
                    new LogChannelType { channel_path = "Targets/Controller/A", channel_name = "A", channel_group = "G",
                        properties = new Dictionary<string, string> { { "unit", "V" } } },
                    new LogChannelType { channel_path = "Targets/Controller/B" },
                },
            };
            // root_properties is indexed without being assigned here, so this line depends on a
            // new LogInfoType already holding a dictionary.
            log.root_properties["operator"] = "me";
            var logBack = RoundTrip(log);
            Assert.Equal(("/logs/run.tdms", "run", (byte)1, "Trigger", 5.0, -5.0, true, 100.0),
                (logBack.file_path, logBack.description, logBack.trigger_type, logBack.trigger_channel, logBack.high_limit, logBack.low_limit, logBack.replace_file, logBack.rate));
            Assert.Equal("me", logBack.root_properties["operator"]);
            Assert.Equal(("Targets/Controller/A", "A", "G", "V"), (logBack.channels[0].channel_path, logBack.channels[0].channel_name, logBack.channels[0].channel_group, logBack.channels[0].properties["unit"]));
            Assert.Equal("Targets/Controller/B", logBack.channels[1].channel_path);
            // The second channel never set properties, and its null dictionary must come back as
            // null, not as an empty one.
            Assert.Null(logBack.channels[1].properties);
        }
    }
}
