// Stand-in for Windows' WMI (System.Management), which Mono does not implement: only the classes
// and members NTEthernetAdapterConfigurator calls. It answers the two root\cimv2 classes the
// configurator queries, Win32_NetworkAdapter and Win32_NetworkAdapterConfiguration, from this
// machine's network interfaces (System.Net.NetworkInformation, loopback left out; IPv4 addresses
// only, as Mono gives no IPv6 prefix length), and evaluates the WHERE conditions the configurator
// writes (=, LIKE, IS [NOT] NULL joined by AND). An interface with no device behind it in /sys gets
// a ROOT\ PNP id, as Windows gives software adapters. In root\WMI, MSNdis_EthernetPermanentAddress
// answers every interface (InstanceName is its description, as on Windows) and
// MSNdis_80211_ReceivedSignalStrength only those that /sys/class/net/<name>/wireless marks as
// wireless, with the level /proc/net/wireless gives.
// Each adapter's configuration is kept for the life of the process: EnableStatic, SetGateways,
// SetDNSServerSearchOrder and EnableDHCP change it (return code 0, or a WMI error code for bad
// input), later queries answer with it, and every call is recorded in ManagementStandIn.Calls and
// written to Trace. Nothing is applied to the real interfaces.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementScope
    {
        public ManagementScope(string path)
        {
            Path = path;
        }

        internal string Path { get; }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; set; }
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementBaseObject(IDictionary<string, object> properties)
        {
            foreach (var property in properties)
            {
                Properties[property.Key] = property.Value;
            }
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!Properties.TryGetValue(propertyName, out value))
                {
                    throw ManagementStandIn.Error("Not found", "GetPropertyValue", propertyName, 0x80041002);
                }
                return value;
            }
            set
            {
                if (!Properties.ContainsKey(propertyName))
                {
                    throw ManagementStandIn.Error("Not found", "PutPropertyValue", propertyName, 0x80041002);
                }
                Properties[propertyName] = value;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        private readonly string _interfaceId;

        internal ManagementObject(IDictionary<string, object> properties, string interfaceId)
            : base(properties)
        {
            _interfaceId = interfaceId;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            string[] names;
            // Only Win32_NetworkAdapterConfiguration rows carry an interface id, and only the four
            // methods in Methods are known, so any other call fails here with Method not found.
            // That includes methods the WMI classes do define, such as Win32_NetworkAdapter's
            // Enable and Disable or the configuration's ReleaseDHCPLease.
            if (_interfaceId == null || !ManagementStandIn.Methods.TryGetValue(methodName, out names))
            {
                throw ManagementStandIn.Error("Method not found", "GetMethodParameters", methodName, 0x80041055);
            }
            return new ManagementBaseObject(names.ToDictionary(n => n, n => (object)null));
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            ManagementBaseObject inParams = GetMethodParameters(methodName);
            string[] names = ManagementStandIn.Methods[methodName];
            for (int i = 0; args != null && i < args.Length && i < names.Length; i++)
            {
                inParams[names[i]] = args[i];
            }
            return ManagementStandIn.Invoke(_interfaceId, (string)this["MACAddress"], methodName, inParams);
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParams, InvokeMethodOptions options)
        {
            ManagementBaseObject parameters = inParams ?? GetMethodParameters(methodName);
            uint result = ManagementStandIn.Invoke(_interfaceId, (string)this["MACAddress"], methodName, parameters);
            return new ManagementBaseObject(new Dictionary<string, object> { { "ReturnValue", result } });
        }
    }

    /// <summary>
    /// This exception has no ErrorCode property, unlike the System.Management exception, which
    /// gives the status as a ManagementStatus. Here the status code can be read only as StatusCode
    /// in ErrorInformation.
    /// </summary>
    public class ManagementException : SystemException
    {
        internal ManagementException(string message, ManagementBaseObject errorInformation)
            : base(message)
        {
            ErrorInformation = errorInformation;
        }

        public ManagementBaseObject ErrorInformation { get; }
    }

    /// <summary>
    /// This collection has no Count or CopyTo and does not implement ICollection, all of which the
    /// System.Management collection offers, so callers can only enumerate it. Its Dispose releases
    /// nothing, while the library's collection frees the underlying WMI enumeration.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly IList<ManagementBaseObject> _objects;

        internal ManagementObjectCollection(IList<ManagementBaseObject> objects)
        {
            _objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(_objects);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private readonly IList<ManagementBaseObject> _objects;
            private int _position = -1;

            internal ManagementObjectEnumerator(IList<ManagementBaseObject> objects)
            {
                _objects = objects;
            }

            public ManagementBaseObject Current
            {
                get
                {
                    return _objects[_position];
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }

            public bool MoveNext()
            {
                return ++_position < _objects.Count;
            }

            public void Reset()
            {
                _position = -1;
            }

            public void Dispose()
            {
            }
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _scope;
        private readonly string _query;

        public ManagementObjectSearcher(string queryString)
            : this(@"root\cimv2", queryString)
        {
        }

        public ManagementObjectSearcher(string scope, string queryString)
        {
            _scope = scope;
            _query = queryString;
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
            : this(scope.Path, query.QueryString)
        {
        }

        /// <summary>
        /// The query runs here, and Get throws its errors, such as Invalid query or Invalid class.
        /// System.Management with its default options returns at once and raises such errors from
        /// the enumerator's MoveNext.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(ManagementStandIn.Query(_scope, _query));
        }

        public void Dispose()
        {
        }
    }

    /// <summary>One method call the stand-in served: the adapter's MAC, the in-parameters, the return code.</summary>
    public class ManagementCall
    {
        internal ManagementCall(string method, string macAddress, IDictionary<string, object> parameters, uint returnValue)
        {
            Method = method;
            MacAddress = macAddress;
            Parameters = parameters;
            ReturnValue = returnValue;
        }

        public string Method { get; }

        public string MacAddress { get; }

        public IDictionary<string, object> Parameters { get; }

        public uint ReturnValue { get; }

        public override string ToString()
        {
            return string.Format("{0} {1}({2}) = {3}", MacAddress, Method,
                string.Join(", ", Parameters.Select(p => p.Key + "=" + Text(p.Value))), ReturnValue);
        }

        private static string Text(object value)
        {
            var array = value as Array;
            return value == null ? "null" : array == null ? Convert.ToString(value, CultureInfo.InvariantCulture)
                                                          : "{" + string.Join(",", array.Cast<object>()) + "}";
        }
    }

    public static class ManagementStandIn
    {
        /// <summary>Every method call served, in order.</summary>
        public static readonly List<ManagementCall> Calls = new List<ManagementCall>();

        internal static readonly Dictionary<string, string[]> Methods = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "EnableStatic", new[] { "IPAddress", "SubnetMask" } },
            { "SetGateways", new[] { "DefaultIPGateway", "GatewayCostMetric" } },
            { "SetDNSServerSearchOrder", new[] { "DNSServerSearchOrder" } },
            { "EnableDHCP", new string[0] }
        };

        private static readonly object _sync = new object();

        // Configuration per interface id, read from the interface when first seen.
        private static readonly Dictionary<string, Dictionary<string, object>> _configs = new Dictionary<string, Dictionary<string, object>>();

        /// <summary>
        /// The SELECT list is matched but ignored, so every row carries all of its properties. WMI
        /// returns only the selected ones and throws Not found for the rest, so reading an
        /// unselected property works here but fails on Windows.
        /// </summary>
        private static readonly Regex _select = new Regex(@"^\s*SELECT\s+.+?\s+FROM\s+(\w+)(?:\s+WHERE\s+(.*?))?\s*$",
                                                          RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// A literal is unquoted only when it stands between double quotes. A single-quoted
        /// literal, which WQL also accepts, falls to the bare-token group with its quotes kept, so
        /// it never equals or matches a value. If it contains a space, it leaves a gap in the WHERE
        /// text, and Matches throws Invalid query.
        /// </summary>
        private static readonly Regex _condition = new Regex(
            @"\G\s*(\w+)\s*(?:(IS\s+NOT\s+NULL|IS\s+NULL)|(=|LIKE)\s*(?:""((?:[^""\\]|\\.)*)""|([^\s""]+)))\s*(?:AND\b|$)",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        internal static ManagementException Error(string message, string operation, string parameterInfo, uint statusCode)
        {
            var information = new Dictionary<string, object>
            {
                { "Description", message }, { "Operation", operation }, { "ParameterInfo", parameterInfo },
                { "ProviderName", "WinMgmt" }, { "StatusCode", statusCode }
            };
            return new ManagementException(message, new ManagementBaseObject(information));
        }

        internal static IList<ManagementBaseObject> Query(string scope, string query)
        {
            Match select = _select.Match(query ?? string.Empty);
            if (!select.Success)
            {
                throw Error("Invalid query", "ExecQuery", query, 0x80041017);
            }
            string path = scope.Replace('/', '\\').TrimStart('\\', '.');
            string className = select.Groups[1].Value;
            bool adapters = className.Equals("Win32_NetworkAdapter", StringComparison.OrdinalIgnoreCase);
            bool addresses = className.Equals("MSNdis_EthernetPermanentAddress", StringComparison.OrdinalIgnoreCase);
            bool signal = className.Equals("MSNdis_80211_ReceivedSignalStrength", StringComparison.OrdinalIgnoreCase);
            if (path.Equals(@"root\WMI", StringComparison.OrdinalIgnoreCase) ? !addresses && !signal
                : !path.Equals(@"root\cimv2", StringComparison.OrdinalIgnoreCase) ||
                  !adapters && !className.Equals("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
            {
                throw Error("Invalid class", "ExecQuery", className, 0x80041010);
            }
            var rows = new List<ManagementBaseObject>();
            lock (_sync)
            {
                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback ||
                        signal && !Directory.Exists("/sys/class/net/" + networkInterface.Name + "/wireless"))
                    {
                        continue;
                    }
                    ManagementObject row = adapters ? new ManagementObject(AdapterRow(networkInterface), null)
                        : addresses ? new ManagementObject(PermanentAddressRow(networkInterface), null)
                        : signal ? new ManagementObject(SignalStrengthRow(networkInterface), null)
                        : new ManagementObject(Configuration(networkInterface), networkInterface.Id);
                    if (Matches(row, select.Groups[2].Value, query))
                    {
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        internal static uint Invoke(string interfaceId, string macAddress, string method, ManagementBaseObject inParams)
        {
            lock (_sync)
            {
                Dictionary<string, object> config = _configs[interfaceId];
                uint result = 0;
                switch (Methods.Keys.First(m => m.Equals(method, StringComparison.OrdinalIgnoreCase)))
                {
                    case "EnableStatic":
                        var ip = inParams["IPAddress"] as string[];
                        var mask = inParams["SubnetMask"] as string[];
                        if (ip == null || mask == null || ip.Length == 0 || ip.Length != mask.Length)
                        {
                            result = 68; // invalid input parameter
                        }
                        else if (!ip.All(IsIPv4))
                        {
                            result = 70; // invalid IP address
                        }
                        else if (!mask.All(IsIPv4))
                        {
                            result = 66; // invalid subnet mask
                        }
                        else
                        {
                            config["IPAddress"] = ip.ToArray();
                            config["IPSubnet"] = mask.ToArray();
                            config["DHCPEnabled"] = false;
                        }
                        break;
                    case "SetGateways":
                        var gateways = inParams["DefaultIPGateway"] as string[];
                        if (gateways == null || !gateways.All(IsIPv4))
                        {
                            result = 71; // invalid gateway
                        }
                        else
                        {
                            config["DefaultIPGateway"] = gateways.Length == 0 ? null : gateways.ToArray();
                        }
                        break;
                    case "SetDNSServerSearchOrder":
                        var dns = inParams["DNSServerSearchOrder"] as string[];
                        if (dns != null && !dns.All(IsIPv4))
                        {
                            result = 70;
                        }
                        else
                        {
                            // Cleared under DHCP, the servers the network gives are used again.
                            config["DNSServerSearchOrder"] = dns != null ? dns.ToArray()
                                : (bool)config["DHCPEnabled"] ? Read(Find(interfaceId))["DNSServerSearchOrder"] : null;
                        }
                        break;
                    case "EnableDHCP":
                        // The address and mask come back from the network: the interface's own.
                        Dictionary<string, object> own = Read(Find(interfaceId));
                        config["IPAddress"] = own["IPAddress"];
                        config["IPSubnet"] = own["IPSubnet"];
                        config["DefaultIPGateway"] = own["DefaultIPGateway"];
                        config["DHCPEnabled"] = true;
                        break;
                }
                var call = new ManagementCall(method, macAddress, new Dictionary<string, object>(inParams.Properties), result);
                Calls.Add(call);
                Trace.WriteLine("WMI stand-in: " + call);
                return result;
            }
        }

        private static bool Matches(ManagementBaseObject row, string where, string query)
        {
            int position = 0;
            foreach (Match condition in _condition.Matches(where))
            {
                if (condition.Index != position)
                {
                    break;
                }
                position += condition.Length;
                object value;
                if (!row.Properties.TryGetValue(condition.Groups[1].Value, out value))
                {
                    throw Error("Invalid query", "ExecQuery", query, 0x80041017);
                }
                string op = condition.Groups[2].Success ? Regex.Replace(condition.Groups[2].Value, @"\s+", " ").ToUpperInvariant()
                                                        : condition.Groups[3].Value.ToUpperInvariant();
                string literal = condition.Groups[4].Success ? Regex.Replace(condition.Groups[4].Value, @"\\(.)", "$1")
                                                             : condition.Groups[5].Value;
                string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                bool holds = op == "IS NULL" ? value == null
                           : op == "IS NOT NULL" ? value != null
                           : op == "=" ? value != null && string.Equals(text, literal, StringComparison.OrdinalIgnoreCase)
                           : value is string && Regex.IsMatch(text, LikeToRegex(literal), RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!holds)
                {
                    return false;
                }
            }
            if (position != where.Length)
            {
                throw Error("Invalid query", "ExecQuery", query, 0x80041017);
            }
            return true;
        }

        // WQL LIKE: % any run, _ one character, [set] and [^set] one character of (not of) the set.
        private static string LikeToRegex(string pattern)
        {
            var regex = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                int end = pattern[i] == '[' ? pattern.IndexOf(']', i + 1) : -1;
                if (end > i)
                {
                    string set = pattern.Substring(i + 1, end - i - 1);
                    bool negated = set.StartsWith("^");
                    regex.Append(negated ? "[^" : "[").Append(Regex.Escape(negated ? set.Substring(1) : set)).Append(']');
                    i = end;
                }
                else
                {
                    regex.Append(pattern[i] == '%' ? ".*" : pattern[i] == '_' ? "." : Regex.Escape(pattern[i].ToString()));
                }
            }
            return regex.Append('$').ToString();
        }

        private static Dictionary<string, object> AdapterRow(NetworkInterface networkInterface)
        {
            NetworkInterfaceType type = networkInterface.NetworkInterfaceType;
            bool ethernet = type == NetworkInterfaceType.Ethernet || type == NetworkInterfaceType.GigabitEthernet ||
                            type == NetworkInterfaceType.FastEthernetT || type == NetworkInterfaceType.FastEthernetFx ||
                            type == NetworkInterfaceType.Ethernet3Megabit || type == NetworkInterfaceType.Wireless80211;
            string modalias = "/sys/class/net/" + networkInterface.Name + "/device/modalias";
            return new Dictionary<string, object>
            {
                { "Description", networkInterface.Description },
                { "Name", networkInterface.Description },
                { "NetConnectionID", networkInterface.Name },
                { "MACAddress", Mac(networkInterface) },
                { "AdapterTypeID", ethernet ? (object)(ushort)0 : null }, // 0: Ethernet 802.3
                { "PNPDeviceID", File.Exists(modalias) ? File.ReadAllText(modalias).Trim().ToUpperInvariant()
                                                       : @"ROOT\NET\" + networkInterface.Name.ToUpperInvariant() }
            };
        }

        private static Dictionary<string, object> PermanentAddressRow(NetworkInterface networkInterface)
        {
            var address = new Dictionary<string, object> { { "Address", networkInterface.GetPhysicalAddress().GetAddressBytes() } };
            return new Dictionary<string, object>
            {
                { "InstanceName", networkInterface.Description },
                { "NdisPermanentAddress", new ManagementBaseObject(address) }
            };
        }

        // /proc/net/wireless: "name: status link level noise ...", the level in dBm.
        private static Dictionary<string, object> SignalStrengthRow(NetworkInterface networkInterface)
        {
            string line = File.Exists("/proc/net/wireless")
                ? File.ReadLines("/proc/net/wireless").FirstOrDefault(l => l.TrimStart().StartsWith(networkInterface.Name + ":"))
                : null;
            string[] fields = line == null ? null : line.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
            return new Dictionary<string, object>
            {
                { "InstanceName", networkInterface.Description },
                { "Ndis80211ReceivedSignalStrength", fields == null ? 0 : (int)double.Parse(fields[3], CultureInfo.InvariantCulture) }
            };
        }

        // A copy of the kept configuration, as a query returns a snapshot.
        private static Dictionary<string, object> Configuration(NetworkInterface networkInterface)
        {
            Dictionary<string, object> config;
            if (!_configs.TryGetValue(networkInterface.Id, out config))
            {
                config = Read(networkInterface);
                _configs[networkInterface.Id] = config;
            }
            return new Dictionary<string, object>(config);
        }

        private static Dictionary<string, object> Read(NetworkInterface networkInterface)
        {
            IPInterfaceProperties properties = networkInterface.GetIPProperties();
            UnicastIPAddressInformation[] unicast = properties.UnicastAddresses
                .Where(u => u.Address.AddressFamily == AddressFamily.InterNetwork).ToArray();
            bool dhcp = false;
            try
            {
                dhcp = properties.GetIPv4Properties().IsDhcpEnabled;
            }
            catch (NetworkInformationException)
            {
            }
            return new Dictionary<string, object>
            {
                { "MACAddress", Mac(networkInterface) },
                { "Description", networkInterface.Description },
                { "IPAddress", WmiArray(unicast.Select(u => u.Address)) },
                { "IPSubnet", WmiArray(unicast.Select(u => u.IPv4Mask)) },
                { "DefaultIPGateway", WmiArray(properties.GatewayAddresses.Select(g => g.Address)) },
                { "DNSServerSearchOrder", WmiArray(properties.DnsAddresses.Where(a => a.AddressFamily == AddressFamily.InterNetwork)) },
                { "DHCPEnabled", dhcp }
            };
        }

        private static NetworkInterface Find(string interfaceId)
        {
            NetworkInterface networkInterface = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.Id == interfaceId);
            if (networkInterface == null)
            {
                throw Error("Not found", "ExecMethod", interfaceId, 0x80041002);
            }
            return networkInterface;
        }

        // WMI gives null, not an empty array, for an unset list.
        private static string[] WmiArray(IEnumerable<IPAddress> addresses)
        {
            string[] array = addresses.Select(a => a.ToString()).ToArray();
            return array.Length == 0 ? null : array;
        }

        private static string Mac(NetworkInterface networkInterface)
        {
            byte[] bytes = networkInterface.GetPhysicalAddress().GetAddressBytes();
            return bytes.Length == 0 ? null : string.Join(":", bytes.Select(b => b.ToString("X2")));
        }

        private static bool IsIPv4(string address)
        {
            IPAddress parsed;
            return address != null && IPAddress.TryParse(address, out parsed) && parsed.AddressFamily == AddressFamily.InterNetwork;
        }
    }
}
