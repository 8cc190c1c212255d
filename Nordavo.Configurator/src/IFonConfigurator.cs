/*
 * Turns the FON feature on or off and gives its registration URL.
 */
using Nordavo.Configurator.Settings;

namespace Nordavo.Configurator
{
    public interface IFonConfigurator
    {
        void SetFonConfiguration(bool enable);
        string GetFonRegistrationUrl();
    }
}
