namespace Nordavo.Configurator
{
    /// <summary>
    /// Класс хранения настроек авторизации пользователя
    /// </summary>
    internal class CredentialsSettings
    {
        #region Constructor
        /// <summary>
        /// Holds no state; instances carry nothing.
        /// </summary>
        public CredentialsSettings() { }

        #endregion
    }
}
