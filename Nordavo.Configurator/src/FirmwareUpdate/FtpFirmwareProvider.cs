/*
 * Fetches modem firmware from an FTP server into a local download folder. GetFirmwareList filters
 * the server's NLST listing down to names that match the configured regex and have a companion
 * ".md5" file. GetFirmware downloads that checksum file, then the firmware, compares the two, and
 * retries on a mismatch. FTP WebExceptions are turned into FtpNotAvailableException. The listing
 * is retried once after a delay and otherwise throws, while a failed download returns an empty
 * string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using log4net;
using Nordavo.Shared;
using Nordavo.Shared.Exceptions;

namespace Nordavo.Configurator.FirmwareUpdate
{
    public class FtpFirmwareProvider : IFirmwareProvider
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(FtpFirmwareProvider));
        private readonly string _downloadDestination;
        private readonly Regex _firmVersionRegex;
        /// <summary>
        /// Delay in seconds before the single retry of the file listing.
        /// </summary>
        private readonly int _retryTimeout;
        private readonly string _serverLogin;
        private readonly string _serverPassword;
        private readonly string _serverUrl;

        public FtpFirmwareProvider(string serverUrl, string serverLogin, string serverPassword, int retryTimeout, string downloadDestination, string firmwareRegex)
        {
            _serverUrl = serverUrl;
            _serverLogin = serverLogin;
            _serverPassword = serverPassword;
            _retryTimeout = retryTimeout;
            _downloadDestination = downloadDestination;
            // The firmware name pattern comes from the caller and is compiled once for reuse
            // across listings.
            _firmVersionRegex = new Regex(firmwareRegex, RegexOptions.Compiled);
        }

        #region IFirmwareProvider Members

        /// <summary>
        /// Example listing {"fw1.bin", "fw1.bin.md5", "fw2.bin"}: if both binaries match the regex,
        /// the result is {"fw1.bin"}, because fw2.bin has no checksum file. Names are compared
        /// exactly and case-sensitively.
        /// </summary>
        public IList<string> GetFirmwareList()
        {
            IList<string> firmwareFilenameList = new List<string>();
            IList<string> fileList = GetFileListWithRetry();
            foreach (string filename in fileList)
            {
                // Checksum files themselves are never offered; note that this is a case-sensitive
                // suffix test on "md5" without the dot.
                if (filename.EndsWith("md5"))
                {
                    continue;
                }
                if (!_firmVersionRegex.IsMatch(filename))
                {
                    continue;
                }
                if (!fileList.Contains(filename + ".md5"))
                {
                    continue;
                }
                firmwareFilenameList.Add(filename);
            }
            return firmwareFilenameList;
        }

        /// <summary>
        /// Загрузка прошивки модема
        /// </summary>
        /// <param name="filename">Имя файла прошивки</param>
        /// <returns>В случае успеха, путь к прошивке. В случае ошибки - пустая строка.</returns>
        public string GetFirmware(string filename)
        {
            // 2 allows two retries after the first try, so at most three download attempts.
            return DownloadFirmwareWithRetry(filename, 2);
        }

        #endregion

        #region Private

        /// <summary>
        /// Recursion with a decreasing ttl: for ttl 2, a mismatch gives calls with 2, 1 and 0, and
        /// the empty string from the last one is returned. FTP errors return an empty string at
        /// once with no retry. Other exceptions, such as a disk write failure, propagate.
        /// </summary>
        private string DownloadFirmwareWithRetry(string filename, int ttl)
        {
            string firmwarePath;
            try
            {
                firmwarePath = DownloadFirmware(filename);
            }
            catch (FtpNotAvailableException)
            {
                return string.Empty;
            }
            catch (FtpAuthorizationException)
            {
                return string.Empty;
            }
            if (firmwarePath == string.Empty && ttl > 0)
            {
                return DownloadFirmwareWithRetry(filename, --ttl);
            }
            return firmwarePath;
        }

        private string DownloadFirmware(string filename)
        {
            // If filename is rooted, Path.Combine returns it unchanged, which is one reason the
            // containment check below is needed.
            string firmwarepath = Path.Combine(_downloadDestination, filename);
            if (!IsInsideDownloadDestination(firmwarepath))
            {
                _log.Error("Firmware file name points outside of the download folder: " + filename);
                return string.Empty;
            }
            // The expected checksum is read first and trimmed of whitespace and newlines before
            // the comparison.
            string md5Content = Encoding.UTF8.GetString(GetFileContent(filename + ".md5")).Trim();
            string checksum = DownloadFile(filename, firmwarepath);
            // The firmware is written to disk before verification, and a mismatching file stays at
            // that path; only the returned empty string signals the failure.
            if (!md5Content.Equals(checksum, StringComparison.OrdinalIgnoreCase))
            {
                // Прошивка загружена без ошибок, но контрольные суммы не совпали.
                return string.Empty;
            }
            return firmwarepath;
        }

        /// <summary>
        /// Resolves both paths to absolute form so that ".." segments and rooted names are judged
        /// by where they really point. An empty destination means the current directory.
        /// </summary>
        private bool IsInsideDownloadDestination(string path)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(_downloadDestination) ? "." : _downloadDestination);
            // The trailing separator stops a sibling folder from passing: with base "C:\fw\", the
            // path "C:\fwx\a.bin" does not match, though it would match "C:\fw".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private IList<string> GetFileListWithRetry()
        {
            try
            {
                return GetFileList();
            }
            catch (FtpNotAvailableException)
            {
                // Второй раз вызывается без перехвата исключения. Если исключение выбросится снова, оно будет пробрасываться вверх.
                Thread.Sleep(_retryTimeout*1000);
                return GetFileList();
            }
        }

        private byte[] GetFileContent(string filename)
        {
            FtpWebResponse response = null;
            Stream stream = null;
            try
            {
                // The file URL is the server URL joined with "/" and the name, so _serverUrl is
                // expected without a trailing slash.
                var request = (FtpWebRequest) WebRequest.Create(_serverUrl + "/" + filename);
                request.Method = "RETR";
                request.Credentials = new NetworkCredential(_serverLogin, _serverPassword);
                // Passive binary transfer on a fresh connection for each request; binary mode
                // keeps the firmware bytes unaltered so the checksum can match.
                request.UsePassive = true;
                request.UseBinary = true;
                request.KeepAlive = false;
                response = (FtpWebResponse) request.GetResponse();
                stream = response.GetResponseStream();
                return FileHelper.ReadFully(stream, 32768);
            }
            catch (WebException ex)
            {
                _log.Error(ex);
                // Only WebException is converted; other failures, such as a bad URI, propagate as
                // they are.
                throw new FtpNotAvailableException(ex.Message, ex);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        private string DownloadFile(string filename, string destination)
        {
            byte[] fileContent = GetFileContent(filename);

            // Overwrites any existing file at the destination.
            File.WriteAllBytes(destination, fileContent);

            // The checksum is computed from the bytes in memory, not from reading the written file
            // back.
            return FileHelper.ComputeFileMd5(fileContent);
        }

        private IList<string> GetFileList()
        {
            IList<string> fileList = new List<string>();
            FtpWebResponse response = null;
            StreamReader reader = null;
            try
            {
                var request = (FtpWebRequest) WebRequest.Create(_serverUrl);
                // NLST returns bare names, one per line, which GetFirmwareList then matches
                // against each other.
                request.Method = "NLST";
                request.Credentials = new NetworkCredential(_serverLogin, _serverPassword);
                request.UsePassive = true;
                request.UseBinary = true;
                request.KeepAlive = false;
                response = (FtpWebResponse) request.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                while (!reader.EndOfStream)
                {
                    fileList.Add(reader.ReadLine());
                }
            }
            catch (WebException ex)
            {
                _log.Error(ex);
                throw new FtpNotAvailableException(ex.Message, ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            return fileList;
        }

        #endregion
    }
}
