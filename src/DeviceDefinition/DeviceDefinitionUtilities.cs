using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Workflow.Activities.Rules;
using System.Xml.Linq;

namespace Encore.BL.DeviceDefinition.Parser
{
    /// <summary>
    /// Reads the device definitions: the XML files embedded under DeviceDefinitions in the
    /// assembly of the type each method is given. A DeviceDefinitions root holds Device elements
    /// (circuit types, modes with their attributes, and rules on modes and attributes) and
    /// SerialNumberType elements (rules). A Rule has a Name, a Condition and Then and Else
    /// actions, all C# expression text over `this`, the validator the rules run against.
    /// </summary>
    public static class DeviceDefinitionUtilities
    {
        private static readonly ConcurrentDictionary<Assembly, List<XElement>> _definitions =
            new ConcurrentDictionary<Assembly, List<XElement>>();

        /// <summary>
        /// The device's modes, each with its description; none for an unknown device.
        /// </summary>
        public static Dictionary<String, String> GetUnitModes(string device)
        {
            XElement deviceElement = FindDevice(typeof(DeviceDefinitionUtilities), device);
            if (deviceElement == null)
            {
                return new Dictionary<String, String>();
            }

            return deviceElement.Elements("Mode").ToDictionary(mode => (string)mode.Attribute("Name"),
                mode => (string)mode.Attribute("Description"));
        }

        /// <summary>
        /// The attributes of the device's mode with that circuit type; none when the device has
        /// no such mode or circuit type.
        /// </summary>
        public static List<String> GetUnitModeAttributes(string device, string circuitType, string mode)
        {
            XElement modeElement = FindMode(typeof(DeviceDefinitionUtilities), device, circuitType, mode);
            if (modeElement == null)
            {
                return new List<String>();
            }

            return modeElement.Elements("Attribute").Select(attribute => (string)attribute.Attribute("Name")).ToList();
        }

        /// <summary>
        /// The rules of the mode, then those of its attribute; none for an unknown mode.
        /// </summary>
        public static RuleSet GetDeviceValidationRules(Type type, string device, string circuitType, string mode, string modeAttribute)
        {
            XElement modeElement = FindMode(type, device, circuitType, mode);
            if (modeElement == null)
            {
                return new RuleSet();
            }

            IEnumerable<XElement> attributeRules = modeElement.Elements("Attribute")
                .Where(attribute => (string)attribute.Attribute("Name") == modeAttribute)
                .SelectMany(attribute => attribute.Elements("Rule"));
            return ToRuleSet(modeElement.Elements("Rule").Concat(attributeRules));
        }

        /// <summary>
        /// Whether the device needs a serial number, and its serial number type; an unknown
        /// device needs none.
        /// </summary>
        public static DeviceUIPrescriptionDefinition GetDeviceDefinition(Type type, string device, string circuitType, string mode, string modeAttribute)
        {
            var definition = new DeviceUIPrescriptionDefinition();
            XElement deviceElement = FindDevice(type, device);
            if (deviceElement != null)
            {
                definition.SerialNumberRequired = (bool?)deviceElement.Attribute("SerialNumberRequired") ?? false;
                definition.SerialNumberType = (string)deviceElement.Attribute("SerialNumberType");
            }

            return definition;
        }

        /// <summary>
        /// The rules of the serial number type; none for an unknown type.
        /// </summary>
        public static RuleSet GetSerialNumberValidationRules(Type type, string serialNumberType)
        {
            return ToRuleSet(Definitions(type).Elements("SerialNumberType")
                .Where(element => (string)element.Attribute("Name") == serialNumberType)
                .SelectMany(element => element.Elements("Rule")));
        }

        private static XElement FindDevice(Type type, string device)
        {
            return Definitions(type).Elements("Device").FirstOrDefault(element => (string)element.Attribute("Name") == device);
        }

        private static XElement FindMode(Type type, string device, string circuitType, string mode)
        {
            XElement deviceElement = FindDevice(type, device);
            if (deviceElement == null ||
                !deviceElement.Elements("CircuitType").Any(element => (string)element.Attribute("Name") == circuitType))
            {
                return null;
            }

            return deviceElement.Elements("Mode").FirstOrDefault(element => (string)element.Attribute("Name") == mode);
        }

        private static List<XElement> Definitions(Type type)
        {
            return _definitions.GetOrAdd(type.Assembly, assembly => assembly.GetManifestResourceNames()
                .Where(name => name.Contains(".DeviceDefinitions.") && name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                .Select(name =>
                {
                    using (Stream stream = assembly.GetManifestResourceStream(name))
                    {
                        return XElement.Load(stream);
                    }
                })
                .ToList());
        }

        private static RuleSet ToRuleSet(IEnumerable<XElement> ruleElements)
        {
            var ruleSet = new RuleSet();
            foreach (XElement ruleElement in ruleElements)
            {
                var rule = new Rule { Name = (string)ruleElement.Attribute("Name"), Condition = (string)ruleElement.Attribute("Condition") };
                rule.ThenActions.AddRange(ruleElement.Elements("Then").Select(action => action.Value));
                rule.ElseActions.AddRange(ruleElement.Elements("Else").Select(action => action.Value));
                ruleSet.Rules.Add(rule);
            }

            return ruleSet;
        }
    }
}
