/*
 * Defines the configurator contract and a base class that keeps the adapter table and resolves
 * lookups against it. Subclasses fill Adapters in Initialize and apply settings in SetStaticIP and
 * SetToDHCPMode. The base finds adapters by exact key or by case-insensitive substring, and when a
 * lookup misses it runs Initialize again a few times before it gives up. ConfigurateAdapter picks
 * static or DHCP mode from the config and turns a false result into an exception, so a caller
 * either gets a configured adapter or an error.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using log4net;

using Nordavo.Shared.Exceptions;

namespace Nordavo.EthernetHelper.Ethernet
{
    public interface IEthernetAdapterConfigurator
    {
        IDictionary<string, EthernetAdapter> Adapters { get; }

        void Initialize();

        bool SetStaticIP(EthernetAdapter adapter, string ip, string subnet, string gateway, string dnsSearchOrder);

        bool SetToDHCPMode(EthernetAdapter adapter, string gateway, string dnsSearchOrder);

        EthernetAdapter GetAdapterByDescriptionChunk(string descriptionChunk);

        EthernetAdapter GetAdapterByDescription(string adapterDescription);

        void ConfigurateAdapter(EthernetAdapter adapter, EthernetAdapterConfig adapterConfig);
    }

    public abstract class EthernetAdapterConfigurator : IEthernetAdapterConfigurator
    {
        /// <summary>
        /// The logger is static and protected, so every subclass logs under this base type's name.
        /// </summary>
        protected static readonly ILog _log = LogManager.GetLogger(typeof(EthernetAdapterConfigurator));

        /// <summary>
        /// Filled by the subclass's Initialize, so lookups see only what the latest Initialize call
        /// left in it.
        /// </summary>
        private readonly IDictionary<string, EthernetAdapter> _adapters = new Dictionary<string, EthernetAdapter>();

        protected EthernetAdapterConfigurator()
        {
        }

        public IDictionary<string, EthernetAdapter> Adapters
        {
            get
            {
                return _adapters;
            }
        }

        public EthernetAdapter GetAdapterByDescriptionChunk(string descriptionChunk)
        {
            if (string.IsNullOrEmpty(descriptionChunk))
            {
                throw new ArgumentException(@"Is Null Or Empty", "descriptionChunk");
            }
            _log.Info(descriptionChunk + Adapters.Keys.Count);
            // Returns the first key that contains the chunk, ignoring case, and with several
            // matches the winner depends on the dictionary's enumeration order. For example, the
            // chunk "gbe" matches the key "2: PCIe GbE Controller".
            foreach (string description in Adapters.Keys)
            {
                if (description.IndexOf(descriptionChunk, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    _log.Info(description);
                    _log.Info(descriptionChunk);
                    return Adapters[description];
                }
            }
            return null;
        }

        public virtual EthernetAdapter GetAdapterByDescription(string adapterDescription)
        {
            if (string.IsNullOrEmpty(adapterDescription))
            {
                throw new ArgumentException(@"Is Null Or Empty", "adapterDescription");
            }
            // A miss is not final: the wait below reads the adapters again and then matches the
            // description as a substring, not as an exact key.
            if (Adapters.ContainsKey(adapterDescription))
            {
                return Adapters[adapterDescription];
            }
            // Makes up to three Initialize passes with 5000 ms pauses between them, so a missing
            // adapter costs about 10 seconds plus three enumerations before null comes back.
            return WaitForEthernetAdapter(adapterDescription, 3, 5000);
        }

        public void ConfigurateAdapter(EthernetAdapter adapter, EthernetAdapterConfig adapterConfig)
        {
            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }
            if (adapterConfig == null)
            {
                throw new ArgumentNullException("adapterConfig");
            }
            // A null or empty Ip means DHCP, and the config's Gateway and PrimaryDns are still
            // passed along.
            if (string.IsNullOrEmpty(adapterConfig.Ip))
            {
                _log.Info("SetToDHCPMode");
                if (!SetToDHCPMode(adapter, adapterConfig.Gateway, adapterConfig.PrimaryDns))
                {
                    throw new EthernetConfigurationException("Возможно сетевой кабель не подключен.\r\nПроверьте соединение.");
                }
            }
            else
            {
                _log.Info("SetStaticIP");
                // On this path Subnet, Gateway and PrimaryDns must be set as well, because the NT
                // implementation rejects any null argument with ArgumentNullException.
                if (!SetStaticIP(adapter, adapterConfig.Ip, adapterConfig.Subnet, adapterConfig.Gateway, adapterConfig.PrimaryDns))
                {
                    throw new EthernetConfigurationException("Возможно сетевой кабель не подключен.\r\nПроверьте соединение.");
                }
            }
        }

        public abstract void Initialize();

        public abstract bool SetStaticIP(EthernetAdapter adapter, string ip, string subnet, string gateway, string dnsSearchOrder);

        public abstract bool SetToDHCPMode(EthernetAdapter adapter, string gateway, string dnsSearchOrder);

        protected EthernetAdapter WaitForEthernetAdapter(string descriptionChunk, int attemptsCount, int interval)
        {
            if (string.IsNullOrEmpty(descriptionChunk))
            {
                throw new ArgumentException(@"Is Null Or Empty", "descriptionChunk");
            }
            EthernetAdapter adapter = null;
            for (int i = 0; i < attemptsCount; i++)
            {
                Initialize();
                adapter = GetAdapterByDescriptionChunk(descriptionChunk);
                if (adapter != null)
                {
                    break;
                }
                // There is no sleep after the final attempt, so attemptsCount attempts cost
                // attemptsCount - 1 intervals; 3 attempts at 5000 ms wait 10000 ms in total.
                if (i < attemptsCount - 1)
                {
                    Thread.Sleep(interval);
                }
            }
            return adapter;
        }
    }
}
