/*
 * Creates a configurator by reflection from the class name in the configuration. It uses the
 * public constructor that takes ConnectionSettings and ICredentialsForm, then casts the result to
 * T.
 */
using System;
using System.Reflection;
using Nordavo.Configurator.Settings;
using log4net;

namespace Nordavo.Configurator
{
	internal static class ConfiguratorFactory
    {
        #region CreateConfiguratorInstance

        private static readonly ILog _log = LogManager.GetLogger(typeof(ConfiguratorFactory));

	    internal static T CreateConfiguratorInstance<T>(ModemConfiguratorConfig modemConfiguratorConfig, ConnectionSettings connectionSettings, ICredentialsForm credentialsForm) where T : class 
        {
			if (modemConfiguratorConfig == null) throw new ArgumentNullException("modemConfiguratorConfig");
			if (connectionSettings == null) throw new ArgumentNullException("connectionSettings");
			_log.Info(string.Format("Init AdslModem obj, ConnectionSettings - {0}", connectionSettings));
			T result;
			try
			{
				// An unresolved name yields null, and the GetConstructor call below then throws,
				// so the failure ends up in the catch block.
				Type type = Type.GetType(modemConfiguratorConfig.ClassName);
			    Type[] types;
			    object[] values;
                    types = new Type[] { typeof(ConnectionSettings), typeof(ICredentialsForm) };
                    values = new object[] { connectionSettings, credentialsForm };
			    ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, types, null);
				// An object that is not a T comes back as null rather than throwing, so callers
				// must check for null.
				result = constructor.Invoke(values) as T;
			}
			catch (Exception exception)
			{
				_log.Error(exception);
				// Every failure, including a missing constructor or one that throws, reaches the
				// caller as TypeLoadException with the original exception inside.
				throw new TypeLoadException("IDslConfigurator load was failed", exception);
			}
			return result;
		}
		#endregion
	}
}
