/*
 * Serializable settings naming a configurator class, a firmware path and whether a firmware update
 * is forced.
 */
using System.Xml.Serialization;

namespace Nordavo.Configurator.Settings
{
    public class ModemConfiguratorConfig
    {
        [XmlElement]
        public string ClassName { get; set; }

        [XmlElement]
        public string FirmwarePath { get; set; }

        [XmlElement]
        public bool ForceUpdate { get; set; }
    }
}
