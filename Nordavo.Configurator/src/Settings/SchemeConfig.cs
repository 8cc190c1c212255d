/*
 * XML-serializable pair of step lists, the scheme's steps and its error steps.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Nordavo.Configurator.Settings
{
    [Serializable]
    public class SchemeConfig
    {
        [XmlArrayItem(Type = typeof(StepConfig))]
        public List<StepConfig> SchemeSteps { get; set; }

        [XmlArrayItem(Type = typeof(StepConfig))]
        public List<StepConfig> SchemeErrors { get; set; }
        /// <summary>
        /// The clone is shallow: it has new lists holding the same StepConfig instances, and a null
        /// source list becomes an empty list in the clone.
        /// </summary>
        public SchemeConfig Clone()
        {
            var schemeConfigClone = new SchemeConfig()
                                    {
                                        SchemeSteps = new List<StepConfig>(),
                                        SchemeErrors = new List<StepConfig>(),
                                    };
            if (SchemeSteps != null) schemeConfigClone.SchemeSteps.AddRange(SchemeSteps);
            if (SchemeErrors != null) schemeConfigClone.SchemeErrors.AddRange(SchemeErrors);
            return schemeConfigClone;
        }
    }
}
