/*
 * Declares a plain value type that groups a flag, an integer index and several string fields, with
 * no methods or checks.
 */
using TelvaRia;
using TelvaRia.Properties;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
namespace TelvaRia
{
    /// <summary>
    /// As a struct it is copied on every assignment, and a default instance holds false, 0 and null
    /// strings.
    /// </summary>
    public struct data
    {
        public bool normal;

        public int inDex;

        public string type;

        public string nByte;

        public string nBit;

        /// <summary>
        /// These byte fields are strings, so nothing here limits them to byte values.
        /// </summary>
        public string byte0;

        public string byte1;

        public string byte2;

        public string byte3;

        public string name;
    }
}
