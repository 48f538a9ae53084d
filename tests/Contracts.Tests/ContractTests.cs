/*
 * Checks the contracts assembly without any running service. The first test shows that
 * TargetNameKey, used through its own EqualityComparer, tells keys apart by case and by which
 * string is the target and which is the name. The second reflects over the assembly to check every
 * service contract's callback contract, request actions and one-way operations.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using NationalInstruments.VeriStand.Contracts;
using Xunit;

namespace Contracts.Tests
{
    public class ContractTests
    {
        [Fact]
        public void TargetNameKeyIsCaseSensitiveAndKeepsTargetAndNameApart()
        {
            // Swapping the two strings must give a different key, so both entries stay in the map
            // with their own values.
            var map = new Dictionary<TargetNameKey, int>(new TargetNameKey.EqualityComparer());
            map[new TargetNameKey("Controller", "Alarm")] = 1;
            map[new TargetNameKey("Alarm", "Controller")] = 2;

            Assert.Equal(1, map[new TargetNameKey("Controller", "Alarm")]);
            Assert.Equal(2, map[new TargetNameKey("Alarm", "Controller")]);
            Assert.False(map.ContainsKey(new TargetNameKey("controller", "Alarm")));
            Assert.False(map.ContainsKey(new TargetNameKey("Controller", "alarm")));
        }

        [Fact]
        public void EveryServiceContractLoadsWithItsWireNamesAndCallback()
        {
            // WCF describes every interface that carries ServiceContractAttribute; ToDictionary
            // keys them by simple type name, so two contracts with the same name would make this
            // line throw.
            var contracts = typeof(ServiceConfiguration).Assembly.GetTypes()
                .Where(t => t.IsInterface && t.GetCustomAttribute<ServiceContractAttribute>() != null)
                .ToDictionary(t => t.Name, ContractDescription.GetContract);

            Assert.Equal(19, contracts.Count);
            Assert.Equal(typeof(IAlarmServiceStatusCallback), contracts["IAlarmServices2"].CallbackContractType);
            Assert.Equal(typeof(IDataServiceStatusCallback2), contracts["IDataServices2"].CallbackContractType);
            Assert.Null(contracts["IFileTransferServices"].CallbackContractType);
            string ns = "http://www.NationalInstruments.com/VeriStand/1.0/";
            // Messages[0] of each operation is its request message, and its Action is the name a
            // caller must send, built from the namespace, the contract name and the operation name
            // as the asserts below show.
            var actions = contracts.Values.SelectMany(c => c.Operations).Select(o => o.Messages[0].Action).ToList();
            Assert.Contains(ns + "IAlarmServices2/GetAlarmStatus_Target", actions);
            Assert.Contains(ns + "IAlarmServices/GetAlarmsStatus", actions);
            Assert.Contains(ns + "IDataServices2/RunStimulusProfile2", actions);
            Assert.Contains(ns + "IProjectServices/SendToolMessage (String)", actions);
            Assert.Contains(ns + "IModelServices2/GetParametersListWithDimensions", actions);
            Assert.Contains(contracts["IAlarmServices2"].Operations, o => o.Name == "NotifyAlarmChange" && o.IsOneWay);
        }
    }
}
