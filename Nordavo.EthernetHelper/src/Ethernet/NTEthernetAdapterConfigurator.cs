/*
 * Implements the configurator on Windows through WMI and System.Net.NetworkInformation. Initialize
 * enumerates physical network adapters and drops wireless and Bluetooth ones by MAC. It then reads
 * each remaining adapter's IP configuration and stores the adapter in the shared Adapters table
 * under a numbered key. SetStaticIP and SetToDHCPMode look the configuration up again by MAC
 * address and invoke WMI methods on it, and they wrap any failure in
 * EthernetConfigurationException. One lazily created instance is shared, and its Random feeds the
 * address picked for each static assignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

using log4net;

using Nordavo.Shared.Exceptions;

namespace Nordavo.EthernetHelper.Ethernet
{
    internal class NTEthernetAdapterConfigurator : EthernetAdapterConfigurator
    {
        private static readonly object _syncObject = new object();

        /// <summary>
        /// Created once by Instance; the constructor is private, so no other instance can be made.
        /// </summary>
        private static NTEthernetAdapterConfigurator _instance;

        /// <summary>
        /// There is one generator per instance, so successive GetRandomIP calls draw from one
        /// sequence instead of from freshly seeded generators.
        /// </summary>
        private readonly Random _randomGenerator = new Random();

        private NTEthernetAdapterConfigurator()
        {
        }

        internal static EthernetAdapterConfigurator Instance
        {
            get
            {
                // Double-checked locking: the unlocked check skips the lock once the instance
                // exists. The second check, under the lock, stops two threads that both saw null
                // from each creating an instance.
                if (_instance == null)
                {
                    lock (_syncObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new NTEthernetAdapterConfigurator();
                        }
                    }
                }
                return _instance;
            }
        }

        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return value;
            }
            // Backslashes are doubled before quotes are escaped, because in the other order the
            // backslash added for each quote would itself be doubled. For example, a"b\c becomes
            // a\"b\\c, which fits inside a double-quoted WQL literal.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private static void LogManagementException(ManagementException ex)
        {
            _log.Error(ex.Message);
            // When ErrorInformation is absent only the message is logged; otherwise its fields
            // follow, with StatusCode written in hexadecimal.
            if (ex.ErrorInformation == null)
            {
                return;
            }
            _log.Error("Description  : " + ex.ErrorInformation["Description"]);
            _log.Error("Operation    : " + ex.ErrorInformation["Operation"]);
            _log.Error("ParameterInfo: " + ex.ErrorInformation["ParameterInfo"]);
            _log.Error("Provider     : " + ex.ErrorInformation["ProviderName"]);
            _log.ErrorFormat("StatusCode   : {0:X}", ex.ErrorInformation["StatusCode"]);
        }

        /// <summary>
        /// Decides wired versus wireless by asking the WMI NDIS class for a
        /// received-signal-strength record under this instance name, and any record means wireless
        /// and gives false. No record, a ManagementException, or a Windows major version below 5
        /// all give true.
        /// </summary>
        private static bool WiredMediaType(string instanceName)
        {
            if (instanceName == null)
            {
                throw new ArgumentNullException("instanceName");
            }
            if (Environment.OSVersion.Version.Major < 5)
            {
                return true;
            }
            try
            {
                var scope = new ManagementScope("root/WMI");
                string queryString = string.Format(
                    "SELECT Ndis80211ReceivedSignalStrength FROM  MSNdis_80211_ReceivedSignalStrength where InstanceName=\"{0}\"",
                    EscapeWql(instanceName));
                var query = new ObjectQuery(queryString);
                using (var searcher = new ManagementObjectSearcher(scope, query))
                using (ManagementObjectCollection queryCollection = searcher.Get())
                {
                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = queryCollection.GetEnumerator();
                    ManagementBaseObject signalStrengthInfoStore = null;
                    // Keeps only the last object, since the result depends only on whether any
                    // object came back.
                    while (enumerator.MoveNext())
                    {
                        signalStrengthInfoStore = enumerator.Current;
                    }
                    if (signalStrengthInfoStore != null)
                    {
                        var signalStrength = (int)signalStrengthInfoStore["Ndis80211ReceivedSignalStrength"];
                        _log.Info(signalStrength);
                        return false;
                    }
                }
            }
            catch (ManagementException)
            {
            }

            return true;
        }

        /// <summary>
        /// Gathers the MACs that Initialize leaves out. These are interfaces reported as 802.11 or
        /// whose description contains "bluetooth", plus the permanent addresses of NDIS instances
        /// that WiredMediaType judges wireless. The list can hold duplicates, which does no harm
        /// because it is only searched with Contains.
        /// </summary>
        private static System.Collections.Generic.IList<string> GetWirelessAdaptersMACList()
        {
            var mac = new List<string>();
            if (Environment.OSVersion.Version.Major < 5)
            {
                return mac;
            }
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
                    networkInterface.Description.IndexOf("bluetooth", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    byte[] physicalAddress = networkInterface.GetPhysicalAddress().GetAddressBytes();
                    mac.Add(GetMac(physicalAddress));
                }
            }

            try
            {
                using (var searcher = new ManagementObjectSearcher("root/WMI",
                                                                   "SELECT * FROM MSNdis_EthernetPermanentAddress"))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        // A failure on one instance is logged and the loop moves on, so one bad
                        // entry does not drop the others.
                        try
                        {
                            string instanceName = queryObj["InstanceName"].ToString();
                            if (!WiredMediaType(instanceName))
                            {
                                var ndisPermanentAddress = (ManagementBaseObject)queryObj["NdisPermanentAddress"];
                                var address = (byte[])ndisPermanentAddress["Address"];
                                mac.Add(GetMac(address));
                            }
                        }
                        catch (ManagementException ex)
                        {
                            LogManagementException(ex);
                        }
                    }
                }
            }
            catch (ManagementException ex)
            {
                LogManagementException(ex);
            }
            return mac;
        }

        /// <summary>
        /// Formats the bytes as upper-case, colon-separated hex pairs so the result can be compared
        /// with WMI MACAddress strings. For example, {0x00, 0x1A, 0x2B} becomes "00:1A:2B" once the
        /// trailing colon is trimmed, and an empty array yields an empty string.
        /// </summary>
        private static string GetMac(byte[] physicalAddress)
        {
            var stringBuilder = new StringBuilder();
            for (int i = 0; i < physicalAddress.Length; i++)
            {
                stringBuilder.AppendFormat("{0:X2}:", physicalAddress[i]);
            }
            if (stringBuilder.Length > 0)
            {
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Below Windows major version 5 it returns at once and leaves Adapters as it was.
        /// Otherwise it clears the table first, so each call replaces the table rather than
        /// extending it.
        /// </summary>
        public override void Initialize()
        {
            if (Environment.OSVersion.Version.Major < 5)
            {
                return;
            }
            Adapters.Clear();
            // Numbers the stored adapters from 1 and advances only when an adapter is actually
            // added, so the keys stay consecutive.
            int index = 1;
            System.Collections.Generic.IList<string> wirelessAdaptersMACList = GetWirelessAdaptersMACList();
            // Tracks MACs already stored in this pass, so a second Win32_NetworkAdapter entry with
            // the same MAC is skipped.
            List<string> addedMacAddresses = new List<string>();
            try
            {
                string queryString = "SELECT * FROM Win32_NetworkAdapter";
                const string filter = " WHERE PNPDeviceID LIKE \"[^ROOT]%\" AND AdapterTypeID = 0 AND NetConnectionID IS NOT NULL";
                bool isOsOld = false;
                // On Windows 5.0 and 5.1 the query runs without the WHERE clause, and only the
                // ROOT prefix of PNPDeviceID is checked in code below.
                if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor < 2)
                {
                    queryString += string.Empty;
                    isOsOld = true;
                }
                else
                {
                    queryString += filter;
                }
                using (var searcher = new ManagementObjectSearcher(queryString))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        try
                        {
                            var macAddress = queryObj["MACAddress"] as string;
                            var description = queryObj["Description"] as string;
                            if (macAddress == null)
                            {
                                continue;
                            }
                            if (description == null)
                            {
                                continue;
                            }
                            if (isOsOld)
                            {
                                var pnp = queryObj["PNPDeviceID"] as string;
                                if (pnp == null || pnp.StartsWith("ROOT"))
                                {
                                    continue;
                                }
                            }
                            if (addedMacAddresses.Contains(macAddress))
                            {
                                continue;
                            }
                            // Adapters whose MAC is on the wireless list are left out entirely, so
                            // the table holds only the adapters GetWirelessAdaptersMACList does
                            // not flag.
                            if (!wirelessAdaptersMACList.Contains(macAddress))
                            {
                                // Name and Description both receive the WMI description, and DHCP
                                // starts false until the configuration is read.
                                var adapter = new EthernetAdapter(description, description, macAddress, false);
                                string innerQueryString =
                                    string.Format(
                                @"SELECT * FROM Win32_NetworkAdapterConfiguration WHERE MACAddress = ""{0}""",
                                EscapeWql(macAddress));
                                using (var innerSearcher = new ManagementObjectSearcher(innerQueryString))
                                {
                                    // Only the first configuration object read without a
                                    // ManagementException is used. If none comes back, the adapter
                                    // is not stored and index does not advance.
                                    foreach (ManagementObject innerQueryObj in innerSearcher.Get())
                                    {
                                        try
                                        {
                                            var gateway = innerQueryObj["DefaultIPGateway"] as string[];
                                            var ipAddress = innerQueryObj["IPAddress"] as string[];
                                            var ipMask = innerQueryObj["IPSubnet"] as string[];
                                            var dnsServer = innerQueryObj["DNSServerSearchOrder"] as string[];
                                            // DHCPEnabled is read as a nullable bool, so a missing
                                            // value counts as false instead of throwing.
                                            var dhcpEnabled = innerQueryObj["DHCPEnabled"] as bool?;
                                            adapter.Gateway = gateway;
                                            adapter.IpAddress = ipAddress;
                                            adapter.Mask = ipMask;
                                            adapter.Dns = dnsServer;
                                            adapter.DhcpEnabled = dhcpEnabled == true;
                                            // The key is "index: description", for example "1:
                                            // Gigabit Controller" and then "2: ..." for the next
                                            // adapter. Dictionary.Add throws on a duplicate key,
                                            // but the running index keeps every key distinct.
                                            Adapters.Add(string.Format("{0}: {1}", index, description), adapter);
                                            addedMacAddresses.Add(macAddress);
                                            _log.InfoFormat("MAC - {0}, {1}", macAddress, description);
                                            index++;
                                            break;
                                        }
                                        catch (ManagementException ex)
                                        {
                                            LogManagementException(ex);
                                        }
                                    }
                                }
                            }
                        }
                        catch (ManagementException ex)
                        {
                            LogManagementException(ex);
                        }
                    }
                }
            }
            catch (ManagementException ex)
            {
                LogManagementException(ex);
            }
        }

        /// <summary>
        /// Assigns the comma-separated ip list with one subnet mask per address, then sets the
        /// single gateway and the comma-separated DNS list. This happens on the first WMI
        /// configuration whose MACAddress equals the adapter's. Null arguments throw before any WMI
        /// call, and the method returns false only when no configuration matches.
        /// </summary>
        public override bool SetStaticIP(EthernetAdapter adapter, string ip, string subnet, string gateway, string dnsSearchOrder)
        {
            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }
            if (ip == null)
            {
                throw new ArgumentNullException("ip");
            }
            if (subnet == null)
            {
                throw new ArgumentNullException("subnet");
            }
            if (gateway == null)
            {
                throw new ArgumentNullException("gateway");
            }
            if (dnsSearchOrder == null)
            {
                throw new ArgumentNullException("dnsSearchOrder");
            }
            string queryString =
                string.Format(
                    @"SELECT * FROM Win32_NetworkAdapterConfiguration WHERE MACAddress = ""{0}""",
                    EscapeWql(adapter.MacAddress));

            try
            {
                using (var searcher = new ManagementObjectSearcher(queryString))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        string[][] ipaddresses = new string[2][];

                        ipaddresses[0] = ip.Split(',');
                        // One mask per address, as EnableStatic takes them in pairs.
                        ipaddresses[1] = ipaddresses[0].Select(address => subnet).ToArray();

                        // A new address for this call, and below a new one for the retry.
                        ipaddresses[0][0] = GetRandomIP(ipaddresses[0][0]);
                        _log.Info("New IP - " + ipaddresses[0][0]);

                        ManagementBaseObject newGateway = queryObj.GetMethodParameters("SetGateways");
                        ManagementBaseObject newDNSServer = queryObj.GetMethodParameters("SetDNSServerSearchOrder");
                        newGateway["DefaultIPGateway"] = new[] { gateway };
                        newGateway["GatewayCostMetric"] = new[] { 1 };
                        newDNSServer["DNSServerSearchOrder"] = dnsSearchOrder.Split(',');
                        // With an object[] argument, InvokeMethod returns the method's own return
                        // value, read here as uint. Any value other than 0, or a value that is not
                        // a uint, triggers one retry with another address.
                        var result = queryObj.InvokeMethod("EnableStatic", ipaddresses) as uint?;
                        _log.Info("EnableStatic1 - " + result);
                        if (result != 0 || result == null)
                        {
                            // The retry draws again from the caller's first address, not from the
                            // one just tried, so both picks lie within 24 of the same value.
                            ipaddresses[0][0] = GetRandomIP(ip.Split(',')[0]);
                            _log.Info("New IP - " + ipaddresses[0][0]);
                            result = queryObj.InvokeMethod("EnableStatic", ipaddresses) as uint?;
                            _log.Info("EnableStatic2 - " + result);
                        }
                        // Gateway and DNS are applied after EnableStatic whatever its outcome, and
                        // the method returns true for the first matching configuration.
                        ManagementBaseObject resGWAY = queryObj.InvokeMethod("SetGateways", newGateway, null);
                        ManagementBaseObject resDNS = queryObj.InvokeMethod("SetDNSServerSearchOrder", newDNSServer, null);
                        _log.Info(resGWAY);
                        _log.Info(resDNS);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The argument checks above run outside this try, so their ArgumentNullException
                // reaches the caller unchanged. Everything thrown inside, including a malformed ip
                // rejected by GetRandomIP, is logged in full and replaced by a generic
                // EthernetConfigurationException.
                _log.Error(ex.ToString());
                throw new EthernetConfigurationException("Произошла внутренняя ошибка при настройке сетевого адаптера.");
            }
            // Reached only when no Win32_NetworkAdapterConfiguration has this MAC, and
            // ConfigurateAdapter turns this result into an exception.
            return false;
        }

        /// <summary>
        /// Only adapter is checked; the gateway and dnsSearchOrder arguments are not used. The
        /// gateway is taken from the adapter's current DefaultIPGateway, and kept only when it has
        /// one.
        /// </summary>
        public override bool SetToDHCPMode(EthernetAdapter adapter, string gateway, string dnsSearchOrder)
        {
            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }
            string queryString =
                string.Format(
                    @"SELECT * FROM Win32_NetworkAdapterConfiguration WHERE MACAddress = ""{0}""",
                    EscapeWql(adapter.MacAddress));

            try
            {
                using (var searcher = new ManagementObjectSearcher(queryString))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {

                        // Passing a null DNSServerSearchOrder to SetDNSServerSearchOrder clears
                        // the statically set DNS list.
                        ManagementBaseObject newDNS = queryObj.GetMethodParameters("SetDNSServerSearchOrder");
                        newDNS["DNSServerSearchOrder"] = null;
                        queryObj.InvokeMethod("EnableDHCP", null, null);
                        queryObj.InvokeMethod("SetDNSServerSearchOrder", newDNS, null);

                        var gatewayIP = (string[])queryObj["DefaultIPGateway"];
                        if (gatewayIP != null && gatewayIP.Length > 0)
                        {
                            ManagementBaseObject enableStaticParams = queryObj.GetMethodParameters("EnableStatic");
                            ManagementBaseObject newGateway = queryObj.GetMethodParameters("SetGateways");
                            newGateway["DefaultIPGateway"] = new[] { gatewayIP[gatewayIP.Length - 1] };
                            newGateway["GatewayCostMetric"] = new[] { 1 };
                            // EnableStatic receives its parameter object as fetched, without
                            // changes, and SetGateways then writes the single kept gateway.
                            queryObj.InvokeMethod("EnableStatic", enableStaticParams, null);
                            queryObj.InvokeMethod("SetGateways", newGateway, null);
                        }

                        // DHCP is enabled and the DNS list cleared a second time after the gateway
                        // step, so the sequence ends with these two requests whether or not a
                        // gateway was found.
                        newDNS["DNSServerSearchOrder"] = null;
                        queryObj.InvokeMethod("EnableDHCP", null, null);
                        queryObj.InvokeMethod("SetDNSServerSearchOrder", newDNS, null);

                        // Returns true for the first matching configuration without checking any
                        // WMI return value.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.ToString());
                throw new EthernetConfigurationException("Произошла внутренняя ошибка при настройке сетевого адаптера.");
            }
            return false;
        }

        /// <summary>
        /// Draws a new address beside the IP passed in on every call.
        /// </summary>
        private string GetRandomIP(string ip)
        {
            string[] parts = ip.Split('.');
            // Fewer than four dot-separated parts throws ArgumentException, and a non-numeric last
            // part makes int.Parse throw FormatException. With more than four parts, all but the
            // last are kept as text.
            if (parts.Length < 4)
            {
                throw new ArgumentException("ip incorrect");
            }
            // Next(1, 25) excludes its upper bound, so the step is 1 to 24.
            int rnd = _randomGenerator.Next(1, 25);
            int lastPart = int.Parse(parts[parts.Length - 1]);
            // Counted down instead where counting up would pass 254.
            lastPart = lastPart + rnd > 254 ? lastPart - rnd : lastPart + rnd;

            // Rebuilds the address from the leading parts, unchanged, plus the new last part.
            var sb = new StringBuilder();
            for (int i = 0; i < parts.Length - 1; i++)
            {
                sb.AppendFormat("{0}.", parts[i]);
            }
            sb.Append(lastPart);
            return sb.ToString();
        }
    }
}
