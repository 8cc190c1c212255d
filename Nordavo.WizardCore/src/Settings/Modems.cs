/*
 * XML-serializable list of modem descriptions that disposes the modems it holds. The XmlArrayItem
 * attributes register each derived router type, so XmlSerializer can read and write them as their
 * concrete types inside List<Router>.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Nordavo.Configurator;
using Nordavo.Shared;


namespace Nordavo.WizardCore.Settings
{
    [Serializable]
    public class Modems : DisposedObject
    {
        public Modems()
        {
            ModemList = new List<Router>();
        }

        [XmlArrayItem(Type = typeof(Wifi_Tv_Sip_Router))]
        [XmlArrayItem(Type = typeof(Tv_Sip_Router))]
        [XmlArrayItem(Type = typeof(ThreeG_Wifi_Tv_Sip_Router))]
        [XmlArrayItem(Type = typeof(Router))]
        public List<Router> ModemList { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ModemList != null)
                {
                    // Null and already-disposed entries are passed over. The list is then set to
                    // null, so a second Dispose finds nothing to release.
                    foreach (var modem in ModemList)
                    {
                        if (modem != null && !modem.IsDisposed)
                        {
                            modem.Dispose();
                        }
                    }
                    ModemList = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
