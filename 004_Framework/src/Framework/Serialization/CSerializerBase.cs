using System.Text;

namespace Framework.Serialization
{
    public class CSerializerBase
    {
        #region Constructor
        #endregion

        #region Fields & Properties
        public static Encoding Encoding = Encoding.UTF8;
        #endregion

        #region Methods
        public static byte[] GetBytes(string Value)
        {
            return Encoding.GetBytes(Value);
        }

        public static string GetString(byte[] Value)
        {
            return Encoding.GetString(Value);
        }
        #endregion
    }
}
