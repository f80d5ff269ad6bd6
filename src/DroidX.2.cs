using System.Windows.Forms;
using System.IO.Compression;

namespace Boot_Logo_Generator {
    partial class DroidX {
    }
}
