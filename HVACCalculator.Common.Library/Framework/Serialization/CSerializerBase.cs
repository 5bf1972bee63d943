/*
 * Holds the text encoding shared by the serializers, UTF-8 unless replaced. GetBytes and GetString
 * read the static field at call time, so changing it affects all later conversions.
 */
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;
using Framework.Exception;
using Framework.Logging;

namespace Framework.Serialization
{
    public class CSerializerBase
    {
        public static Encoding Encoding = Encoding.UTF8;
        public static byte[] GetBytes(string Value)
        {
            return Encoding.GetBytes(Value);
        }
        public static string GetString(byte[] Value)
        {
            return Encoding.GetString(Value);
        }
    }
}
