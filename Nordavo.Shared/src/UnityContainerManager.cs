/*
 * Lazily creates one process-wide Unity container and configures it from the "unity" section of
 * the application configuration when that section exists, otherwise leaving it empty; Instance
 * uses double-checked locking on _lockObject so concurrent first calls build only one manager.
 */
using Unity;
using Microsoft.Practices.Unity.Configuration;
using System.Configuration;

namespace Nordavo.Shared
{
    public class UnityContainerManager
    {
        private static UnityContainerManager _instance;
        private static readonly object _lockObject = new object();

        private UnityContainerManager()
        {
            UnityContainer = new UnityContainer();

                UnityConfigurationSection section = (UnityConfigurationSection)ConfigurationManager.GetSection("unity");

                if (section != null)
                {
                    // Only the section's default container element is applied; named containers in
                    // the section are not applied here.
                    section.Containers.Default.Configure(UnityContainer);
                }
        }

        public static UnityContainerManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new UnityContainerManager();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Assigned once in the private constructor; callers resolve and register through this
        /// container.
        /// </summary>
        public IUnityContainer UnityContainer { get; private set; }
    }
}
