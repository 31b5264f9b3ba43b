using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    /// <summary>
    /// Entry names are compared without regard to case. The whole entry is decompressed into
    /// memory.
    /// </summary>
    public static class ZipUtil
    {
        /// <summary>
        /// Grabs a Zip entry from a Stream based on it's header name as a string
        /// </summary>
        public static string ReadZipEntryAsString(string headerName, byte[] stream, int size = -1)
        {
            // The returned stream is positioned at its end after writing, so it must be rewound
            // before reading.
            MemoryStream memStream = GetZipEntryByName(headerName, stream, size);
            memStream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(memStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Reads a binary file stream as a byte[] from a zip stream
        /// </summary>
        public static byte[] ReadZipEntryAsByteArray(string headerName, byte[] stream, int size = -1)
        {
            MemoryStream memStream = GetZipEntryByName(headerName, stream, size);
            memStream.Seek(0, SeekOrigin.Begin);
            Int64 bytelength = memStream.Length;
            byte[] binData = new byte[bytelength];

            // A single Read is enough because a MemoryStream returns all remaining bytes at once.
            memStream.Read(binData, 0, Convert.ToInt32(bytelength));

            return binData;
        }


        public static MemoryStream GetZipEntryByName(string name, byte[] stream, int size = -1)
        {
            ZipInputStream zipInputStream = new ZipInputStream(new MemoryStream(stream));
            ZipEntry entry;
            MemoryStream containedFile = null;
            while ((entry = zipInputStream.GetNextEntry()) != null)
            {
                // Only the first matching entry is read. Later entries with the same name are
                // ignored.
                if (entry.Name.ToLower() == name.ToLower())
                {
                    bool lengthCheck = false;
                    long expected = entry.Size;

                    // A size recorded in the entry header takes priority over the caller's size.
                    // The caller's size is used only when the header gives none, which happens
                    // when the size is stored after the data.
                    if (expected > 0) // This is normally set when the zip contains a directory entry.  Directory entries need a subsequent zip entry so we can check lenght for the next one and be okay.
                    {
                        lengthCheck = true;
                    }
                    else if (size > 0) // This is normally for a zip entry following a direcotry entry where we allow for the user to supply the size, to verify correctness
                    {
                        lengthCheck = true;
                        expected = size;
                    }

                    byte[] buffer = new byte[10000];

                    containedFile = new MemoryStream();

                    int actual = 0;
                    int bytesRead;
                    while ((bytesRead = zipInputStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        actual += bytesRead;
                        containedFile.Write(buffer, 0, bytesRead);
                    }

                    // With no size from the header and none from the caller, any length is
                    // accepted unchecked.
                    if (lengthCheck && actual != expected)
                    {
                        throw new Exception("Zip entry [" + name + "] expects size [" + expected + "], but actual size read [" + actual + "]");
                    }
                    break;
                }
            }

            // If the name is missing, this throws instead of returning null, so callers never
            // receive a null stream.
            if (containedFile == null)
            {
                throw new Exception("No zip entry found with entry name [" + name + "]");
            }

            return containedFile;
        }
    }
}
