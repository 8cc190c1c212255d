/*
 * Lists firmware files in a local folder by matching their names against a regex, and turns a
 * chosen name back into a full path under that folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Nordavo.Configurator.FirmwareUpdate
{
    class LocalFirmwareProvider : IFirmwareProvider
    {
        private readonly Regex _firmVersionRegex;
        private readonly string _localStoragePath;

        public LocalFirmwareProvider(string localStoragePath, string firmwareRegex)
        {
            _localStoragePath = localStoragePath;
            // Compiled once because the same pattern is tested against every file name in each
            // listing.
            _firmVersionRegex = new Regex(firmwareRegex, RegexOptions.Compiled);
        }

        #region IFirmwareProvider Members

        public IList<string> GetFirmwareList()
        {
            IList<string> result = new List<string>();
            // A missing folder yields an empty list instead of an exception.
            if (!Directory.Exists(_localStoragePath))
                return result;

            string[] fullPath = Directory.GetFiles(_localStoragePath);
            foreach (string path in fullPath)
            {
                string fileName = Path.GetFileName(path);
                // Only bare names are collected, and GetFirmware rebuilds the path. IsMatch
                // succeeds on a match anywhere in the name unless the pattern is anchored.
                if (fileName != null && _firmVersionRegex.IsMatch(fileName))
                    result.Add(fileName);
            }

            return result;
        }

        public string GetFirmware(string filename)
        {
            // Only joins the folder and the name; the file's existence is not checked.
            return Path.Combine(_localStoragePath, filename);
        }

        #endregion

       
    }
}
