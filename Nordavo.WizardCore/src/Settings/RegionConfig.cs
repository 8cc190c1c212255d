/*
 * Serializable region node: name, configuration directory and supported WAN connection types, with
 * nested sub-regions forming a tree that is written to and read from XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Nordavo.Configurator;

namespace Nordavo.WizardCore.Settings
{
    public class RegionConfig
    {
        [XmlAttribute]
        public string RegionName { get; set; }

        [XmlAttribute]
        public string ConfigFilesDirectoryName { get; set; }

        [XmlArrayItem(Type = typeof(WanConnectionType))]
        public List<WanConnectionType> SupportedWanConnectionTypes { get; set; }

        [XmlArrayItem(Type = typeof(RegionConfig))]
        public List<RegionConfig> SubRegionsList { get; set; }

        /// <summary>
        /// Marked XmlIgnore, so it is never filled from XML; it stays empty after deserialization
        /// until some code builds it.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, RegionConfig> SubRegionsDictionary { get; set; }
    }
}
