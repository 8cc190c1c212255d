/*
 * Describes one step's bubble, main image and description, plus bubble and picture coordinates,
 * all read from XML. ToString prints only Bubble and Description.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace Nordavo.Configurator.Settings
{
	[Serializable]
	public class StepConfig
	{
		[XmlAttribute]
		public string Bubble { get; set; }

		[XmlAttribute]
		public string Main { get; set; }

		[XmlElement]
		public string Description { get; set; }

		/// <summary>
		/// The coordinates stay zero when their attribute is absent from the XML.
		/// </summary>
		[XmlAttribute]
		public int BubbleX { get; set; }

		[XmlAttribute]
		public int BubbleY { get; set; }

		[XmlAttribute]
		public int PictureX { get; set; }

		[XmlAttribute]
		public int PictureY { get; set; }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendLine("StepConfig:");
            result.AppendFormat("Bubble - {0}\r\n", Bubble);
            result.AppendFormat("Description - {0}\r\n", Description);

            return result.ToString();
        }
	}
}
