/*
 * Keeps adapter and modem settings for each connection type in two XML-serialized dictionaries. It
 * exposes the pair for the currently selected ConnectionType, looking the entries up on every
 * access without serializing them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Nordavo.Utils;

namespace Nordavo.Configurator
{
	public class ConnectionSettings
	{
		[XmlElement(typeof (SerializableDictionary<ConnectionType, AdapterSettings>))]
		public SerializableDictionary<ConnectionType, AdapterSettings> AdapterSettingsDictionary { get; set; }

		[XmlElement(typeof (SerializableDictionary<ConnectionType, ModemSettings>))]
		public SerializableDictionary<ConnectionType, ModemSettings> ModemSettingsDictionary { get; set; }

		[XmlAttribute]
		public ConnectionType ConnectionType { get; set; }

		[XmlIgnore]
		public AdapterSettings AdapterSettings
		{
			// Throws KeyNotFoundException when the selected type has no entry in the dictionary.
			get { return AdapterSettingsDictionary[ConnectionType]; }
		}

		[XmlIgnore]
		public ModemSettings ModemSettings
		{
			get { return ModemSettingsDictionary[ConnectionType]; }
		}

		[XmlIgnore]
		public ICollection<ConnectionType> AvailableConnectionType { get { return ModemSettingsDictionary.Keys; } }
	}
}
