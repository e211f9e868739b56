// Stand-in for ExcelLibrary's CompoundDocument (not served by any registry): opens an OLE
// compound file through OpenMcdf and hands out the bytes of one stream.
using System;
using System.IO;
using OpenMcdf;

namespace ExcelLibrary.CompoundDocumentFormat
{
    public class CompoundDocument : IDisposable
    {
        private RootStorage root;

        /// <summary>
        /// Throws when the file is not a compound file.
        /// </summary>
        public static CompoundDocument Load(string path)
        {
            return new CompoundDocument { root = RootStorage.OpenRead(path) };
        }

        /// <summary>
        /// Returns null when the file has no stream of that name.
        /// </summary>
        public byte[] GetStreamData(string name)
        {
            if (!root.TryOpenStream(name, out CfbStream stream))
                return null;

            using (stream)
            using (var data = new MemoryStream())
            {
                stream.CopyTo(data);
                return data.ToArray();
            }
        }

        public void Dispose()
        {
            root.Dispose();
        }
    }
}
