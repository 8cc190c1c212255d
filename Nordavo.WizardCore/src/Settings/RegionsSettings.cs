/*
 * XML-serializable holder for the list of region configurations.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Nordavo.WizardCore.Settings
{
    public class RegionsSettings
    {
        [XmlArrayItem(Type = typeof(RegionConfig))]
        public List<RegionConfig> RegionConfigsList { get; set; }
    }
}
