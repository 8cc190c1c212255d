using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nordavo.Shared
{
    /// <summary>
    /// Static helpers for file checksums and for reading a whole stream into memory.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// One shared hash instance; MD5CryptoServiceProvider is not thread-safe, so callers take
        /// it one at a time.
        /// </summary>
        private static readonly MD5CryptoServiceProvider _md5CryptoServiceProvider = new MD5CryptoServiceProvider();

        /// <summary>
        /// Вычисление MD5 суммы от файла
        /// </summary>
        /// <param name="file"> Запись. </param>
        /// <returns> MD5 сумма файла в строковом представлении . </returns>
        public static string ComputeFileMd5(byte[] file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            // Empty input is allowed and yields the hash of zero bytes.
            byte[] data;
            lock (_md5CryptoServiceProvider)
            {
                data = _md5CryptoServiceProvider.ComputeHash(file);
            }
            var sBuilder = new StringBuilder();

            foreach (var t in data)
            {
                // "x2" already emits lowercase; each byte gives two hex digits, so the result is
                // always 32 characters.
                sBuilder.Append(t.ToString("x2").ToLower());
            }

            return sBuilder.ToString();
        }

        /// <summary>
        /// Чтение потока данных в массив
        /// </summary>
        /// <param name="stream">Исходный поток.</param>
        /// <param name="initialLength">Примерная длина данных.</param>
        /// <returns>Массив данных.</returns>
        public static byte[] ReadFully(Stream stream, int initialLength)
        {
            // Zero or negative hints fall back to a 32 KB starting buffer.
            if (initialLength < 1)
            {
                initialLength = 32768;
            }

            var buffer = new byte[initialLength];
            int read = 0;
            int chunk;

            while ((chunk = stream.Read(buffer, read, buffer.Length - read)) > 0)
            {
                read += chunk;

                // A full buffer may mean exact length or more data; probing one byte tells which
                // without an extra copy.
                if (read == buffer.Length)
                {
                    int nextByte = stream.ReadByte();

                    if (nextByte == -1)
                    {
                        // Data length equalled the buffer exactly, so it is returned without
                        // trimming.
                        return buffer;
                    }

                    byte[] newBuffer = new byte[buffer.Length * 2];
                    Array.Copy(buffer, newBuffer, buffer.Length);
                    // The probed byte must be stored, or it would be lost from the output.
                    newBuffer[read] = (byte)nextByte;
                    buffer = newBuffer;
                    read++;
                }
            }

            // Trims to the bytes actually read; e.g. 40000 bytes into a 65536 buffer returns
            // 40000.
            byte[] rez = new byte[read];
            Array.Copy(buffer, rez, read);
            return rez;
        }
    }
}
