using System.Windows.Forms;
using System.IO;
using System.IO.Compression;

namespace Boot_Logo_Generator {
    partial class DroidX {
        public static byte[] createDXRDL3()
        {
            return unpackRDL3("RDL3_DX.gz");
        }

        /// <summary>
        /// Unpacks the gzipped RDL3 RAM loader embedded in the program under the given name.
        /// </summary>
        public static byte[] unpackRDL3(string name)
        {
            using (GZipStream gzip = new GZipStream(typeof(DroidX).Assembly.GetManifestResourceStream(name), CompressionMode.Decompress))
            using (MemoryStream rdl3 = new MemoryStream())
            {
                gzip.CopyTo(rdl3);
                return rdl3.ToArray();
            }
        }
    }
}
