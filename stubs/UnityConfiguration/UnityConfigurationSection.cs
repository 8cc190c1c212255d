// Stand-in for the Unity XML configuration package (Microsoft.Practices.Unity.Configuration), which
// NuGet does not serve here. It reads the program's "unity" section and registers into the real
// Unity 5 container. Only what the App.config uses is read:
//   <container>
//     <register type="T" mapTo="C" name="id">
//       <lifetime type="singleton" />
//       <constructor><param name="p" value="text" /> | <param name="p" dependencyType="T" /></constructor>
//       <property name="P" value="text" /> | <property name="P"><array><value value="a" />...</array></property>
//     </register>
//   </container>
// A register with both type and mapTo and a singleton lifetime registers mapTo under the name as the
// singleton and maps type/name onto it, so both types reach one instance.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        private XElement _root;

        protected override void DeserializeSection(XmlReader reader)
        {
            _root = XElement.Load(reader);
        }

        public ContainerCollection Containers
        {
            get { return new ContainerCollection(_root); }
        }
    }

    public class ContainerCollection
    {
        private readonly XElement _root;

        public ContainerCollection(XElement root)
        {
            _root = root;
        }

        /// <summary>The container element without a name (or the first one).</summary>
        public ContainerElement Default
        {
            get
            {
                var containers = _root.Elements().Where(e => e.Name.LocalName == "container").ToList();
                return new ContainerElement(containers.FirstOrDefault(e => e.Attribute("name") == null) ?? containers.FirstOrDefault());
            }
        }
    }

    public class ContainerElement
    {
        private readonly XElement _element;

        public ContainerElement(XElement element)
        {
            _element = element;
        }

        public void Configure(IUnityContainer container)
        {
            if (_element == null)
            {
                return;
            }

            foreach (var register in Children(_element, "register"))
            {
                Type type = FindType((string)register.Attribute("type"));
                Type mapTo = register.Attribute("mapTo") != null ? FindType((string)register.Attribute("mapTo")) : type;
                string name = (string)register.Attribute("name");
                bool singleton = Children(register, "lifetime").Any(l => (string)l.Attribute("type") == "singleton");

                var members = new List<InjectionMember>();
                foreach (var constructor in Children(register, "constructor"))
                {
                    members.Add(new InjectionConstructor(Children(constructor, "param").Select(p => ParamValue(p, mapTo)).ToArray()));
                }

                foreach (var property in Children(register, "property"))
                {
                    members.Add(new InjectionProperty((string)property.Attribute("name"), PropertyValue(property)));
                }

                if (type != mapTo && singleton)
                {
                    container.RegisterType(mapTo, name, new ContainerControlledLifetimeManager(), members.ToArray());
                    container.RegisterType(type, mapTo, name);
                }
                else if (type != mapTo)
                {
                    container.RegisterType(type, mapTo, name, null, members.ToArray());
                }
                else
                {
                    container.RegisterType(type, name, singleton ? new ContainerControlledLifetimeManager() : null, members.ToArray());
                }
            }
        }

        private static IEnumerable<XElement> Children(XElement element, string localName)
        {
            return element.Elements().Where(e => e.Name.LocalName == localName);
        }

        private static object ParamValue(XElement param, Type owner)
        {
            string name = (string)param.Attribute("name");
            if (param.Attribute("dependencyType") != null)
            {
                return new ResolvedParameter(FindType((string)param.Attribute("dependencyType")));
            }

            var parameter = owner.GetConstructors().SelectMany(c => c.GetParameters()).FirstOrDefault(p => p.Name == name);
            if (parameter == null)
            {
                throw new ConfigurationErrorsException(string.Format("{0} has no constructor parameter {1}", owner, name));
            }

            // The text is converted with Convert.ChangeType; Unity's own configuration converts a
            // value through the TypeConverter of the parameter's type.
            return Convert.ChangeType((string)param.Attribute("value"), parameter.ParameterType);
        }

        private static object PropertyValue(XElement property)
        {
            var array = Children(property, "array").FirstOrDefault();
            if (array != null)
            {
                // Items always come back as a string array, whatever the property's type, and a
                // value element with no value attribute gives an empty string; Unity's own array
                // element converts each item to the element type of the property.
                return Children(array, "value").Select(v => (string)v.Attribute("value") ?? string.Empty).ToArray();
            }

            return (string)property.Attribute("value");
        }

        private static Type FindType(string typeName)
        {
            Type type = Type.GetType(typeName);
            if (type == null)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(typeName);
                    if (type != null)
                    {
                        break;
                    }
                }
            }

            if (type == null)
            {
                throw new ConfigurationErrorsException("Unknown type " + typeName);
            }

            return type;
        }
    }
}
