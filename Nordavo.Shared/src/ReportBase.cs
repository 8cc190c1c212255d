/*
 * Holds report data as a tree of key/value pairs, where a backslash-separated key such as A\B
 * addresses a nested ReportBase created on demand. AddOrChangeItem builds the tree, GetValue<T>
 * and ContainsKey walk it with the same splitting, ValueToString formats leaf values (Status and
 * bool through a static table, others through ToString), and ToXmlDocument writes the tree as
 * nested XML elements holding CDATA text.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Nordavo.Shared
{
    /// <summary>
    /// Outcome values; ValueToString renders them as Russian report text, wrapping Error,
    /// AuthorizationError and Unknown in &lt;b&gt; tags.
    /// </summary>
    public enum Status
    {
        Unknown,
        Successfully,
        Error,
        AuthorizationError
    }

    public class ReportBase
    {
        /// <summary>
        /// Entries keyed by a single path segment; each value is either a leaf or a nested
        /// ReportBase node.
        /// </summary>
        protected Dictionary<string, object> _result = new Dictionary<string, object>();
        /// <summary>
        /// Formatters chosen by the exact runtime type of a value, built once in the static
        /// constructor.
        /// </summary>
        private static readonly IDictionary<Type, Func<object, string>> _toStringMethods;
        protected string _name;

        static ReportBase()
        {
            _toStringMethods = new Dictionary<Type, Func<object, string>>
                    {
                        {
                            typeof(Status), val => 
                            { 
                                switch((Status)val)
                                {
                                    case Status.AuthorizationError:
                                        return "<b>Ошибка авторизации</b>";
                                    case Status.Error:
                                        return "<b>Ошибка</b>";
                                    case Status.Successfully:
                                        return "Успешно";
                                    default:
                                        return "<b>Неизвестно</b>";
                                }
                            }
                        },
                        {
                            typeof(bool), val => 
                            { 
                                switch((bool)val)
                                {
                                    case true:
                                        return "Да";
                                    case false:
                                        return "Нет";
                                    default:
                                        return "<b>Неизвестно</b>";
                                }
                            }
                        }
                    };
        }

        /// <summary>
        /// Used by AddOrChangeItem for intermediate nodes, whose Name stays null.
        /// </summary>
        public ReportBase()
        {
        }

        public ReportBase(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            _name = name;
        }

        public IDictionary<string, object> Result
        {
            get
            {
                return _result;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public void AddOrChangeItem(string key, object value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Example: key A\B\C splits into A, B and C, so node A is found or created and
            // receives the rest of the path.
            var segments = key.Split('\\');

            if (segments.Length > 1)
            {
                ReportBase reportBase = null;
                bool isContainsKey = false;

                if (Result.ContainsKey(segments[0]))
                {
                    isContainsKey = true;
                    // If the first segment currently holds a leaf, the cast yields null and the
                    // leaf is replaced by a new node below.
                    reportBase = Result[segments[0]] as ReportBase;
                }

                if (reportBase == null)
                {
                    reportBase = new ReportBase();
                }

                // Strips the first segment and its separator: for A\B\C, 1 + 1 characters are
                // removed, leaving B\C for the child.
                reportBase.AddOrChangeItem(key.Substring(1 + segments[0].Length), value);
                if (isContainsKey)
                {
                    Result[segments[0]] = reportBase;
                }
                else
                {
                    Result.Add(segments[0], reportBase);
                }
            }
            else
            {
                // A single-segment key overwrites any existing value, including a nested node.
                if (Result.ContainsKey(segments[0]))
                {
                    Result[segments[0]] = value;
                }
                else
                {
                    Result.Add(segments[0], value);
                }
            }
        }

        public string ValueToString(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // A missing path gives an empty string rather than an exception.
            try
            {
                var val = GetValue(key);
                // For a Status value this yields, for example, "Успешно" for Successfully; types
                // absent from the table use their own ToString.
                return _toStringMethods.ContainsKey(val.GetType()) 
                    ? _toStringMethods[val.GetType()].Invoke(val) : val.ToString();
            }
            catch (KeyNotFoundException)
            {
                return string.Empty;
            }
        }

        public T GetValue<T>(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // KeyNotFoundException is thrown when any segment is missing, an intermediate value is
            // a leaf rather than a node, or the final value is not a T.
            var segments = key.Split('\\');

            if (segments.Length > 1)
            {
                if (Result.ContainsKey(segments[0]))
                {
                    var reportBase = Result[segments[0]] as ReportBase;

                    if (reportBase != null)
                    {
                        return reportBase.GetValue<T>(key.Substring(1 + segments[0].Length));
                    }
                }
            }
            else
            {
                if (Result.ContainsKey(segments[0]))
                {
                    var val = Result[segments[0]];
                    // The is-check also rejects null, but AddOrChangeItem never stores null
                    // values.
                    if (val is T)
                    {
                        return (T)val;
                    }
                }
            }

            throw new KeyNotFoundException("key");
        }

        public object GetValue(string key)
        {
            return GetValue<object>(key);
        }

        /// <summary>
        /// Works by calling GetValue&lt;T&gt; and catching its KeyNotFoundException, so it is true
        /// only when the whole path exists and the value is a T.
        /// </summary>
        public bool ContainsKey<T>(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            try
            {
                GetValue<T>(key);
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
            return true;
        }

        public bool ContainsKey(string key)
        {
            return ContainsKey<object>(key);
        }

        /// <summary>
        /// rootName must be a valid XML element name; element names below it come from the keys
        /// with trailing digits removed.
        /// </summary>
        public XmlDocument ToXmlDocument(string rootName)
        {
            var xmlDoc = new XmlDocument();

            var root = xmlDoc.CreateNode(XmlNodeType.Element, rootName, null);
            xmlDoc.AppendChild(root);

            foreach (var item in ToXmlNodeList(xmlDoc))
            {
                root.AppendChild(item);
            }
            return xmlDoc;
        }

        private IEnumerable<XmlNode> ToXmlNodeList(XmlDocument xmlDoc)
        {
            var rez = new List<XmlNode>();

            foreach (var item in _result)
            {
                var reportBase = item.Value as ReportBase;
                if (reportBase != null)
                {
                    // Trailing digits are stripped so keys such as Port1 and Port2, which must
                    // differ in the dictionary, both become <Port> elements.
                    var subNode = xmlDoc.CreateNode(XmlNodeType.Element, RemoveIndex(item.Key), null);

                    var nodeList = reportBase.ToXmlNodeList(xmlDoc);
                    foreach (var node in nodeList)
                    {
                        subNode.AppendChild(node);
                    }

                    rez.Add(subNode);
                }
                else
                {
                    var subNode = xmlDoc.CreateNode(XmlNodeType.Element, RemoveIndex(item.Key), null);
                    // CDATA keeps formatter markup such as <b> as literal text; the key here is a
                    // single segment of this node, so ValueToString looks it up directly.
                    subNode.InnerXml = string.Format("<![CDATA[{0}]]>", ValueToString(item.Key));
                    rez.Add(subNode);
                }
            }

            return rez;
        }

        /// <summary>
        /// Example: for "Port12" the loop counts two digits, index goes -1, 0, 1 and is then raised
        /// to 2, giving "Port"; the loop stops before position 0, so an all-digit key like "42"
        /// becomes "4".
        /// </summary>
        private static string RemoveIndex(string p)
        {
            if (!char.IsDigit(p[p.Length - 1]))
            {
                return p;
            }

            var index = -1;
            for (int i = p.Length - 1; i > 0; i--)
            {
                if (!char.IsDigit(p[i]))
                {
                    break;
                }
                index++;
            }

            // Only reached for a one-character digit key such as "7", where the loop does not run;
            // it is returned unchanged.
            if (index == -1)
            {
                return p;
            }

            index++;
            return p.Substring(0, p.Length - index);
        }
    }
}
