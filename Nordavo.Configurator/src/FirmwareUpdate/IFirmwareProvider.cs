/*
 * Contract for a firmware source that lists filenames and returns a string for a given filename.
 */
using System.Collections.Generic;

namespace Nordavo.Configurator.FirmwareUpdate
{
    public interface IFirmwareProvider
    {
        IList<string> GetFirmwareList();
        string GetFirmware(string filename);
    }
}
