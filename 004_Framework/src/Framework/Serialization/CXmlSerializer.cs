using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Framework.Serialization
{
    public class CXmlSerializer : CSerializerBase
    {
        #region Constructor
        static CXmlSerializer()
        {
            Namespaces = new XmlSerializerNamespaces();
            Namespaces.Add("", ""); // Avoid description of Namespace xmlns:xsi y xmlns:xsd
            ReaderSettings = new XmlReaderSettings() { CloseInput = false };
            WriterSettings = new XmlWriterSettings();
            WriterSettings.NewLineHandling = NewLineHandling.Entitize;
            WriterSettings.Encoding = Encoding;
            WriterSettings.OmitXmlDeclaration = true; // Avoid description of xml
        }
        #endregion

        #region Fields & Properties
        public static XmlSerializerNamespaces Namespaces
        {
            get;
            protected set;
        }

        public static XmlReaderSettings ReaderSettings
        {
            get;
            protected set;
        }

        public static XmlWriterSettings WriterSettings
        {
            get;
            protected set;
        }
        #endregion

        #region Methods
        public static byte[] Serialize(object Object, Stream Stream)
        {
            XmlSerializer LXmlSerializer = new XmlSerializer(Object.GetType());
            XmlWriter LXmlWriter = XmlWriter.Create(Stream, WriterSettings);
            LXmlSerializer.Serialize(LXmlWriter, Object, Namespaces);
            Stream.Position = 3; // Skip byte Order Mask
            byte[] LResult = new byte[Stream.Length - 3];
            Stream.Read(LResult, 0, LResult.Length);
            return LResult;
        }

        public static string SerializeAsString(object Object, Stream Stream)
        {
            return GetString(Serialize(Object, Stream));
        }

        public static string SerializeToFile(object Object, string FileName)
        {
            using (FileStream LFileStream = File.Open(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                return SerializeAsString(Object, LFileStream);
            }
        }

        public static byte[] Serialize(object Object)
        {
            using (MemoryStream LMemoryStream = new MemoryStream())
            {
                return Serialize(Object, LMemoryStream);
            }
        }

        public static string SerializeAsString(object Object)
        {
            using (MemoryStream LMemoryStream = new MemoryStream())
            {
                return SerializeAsString(Object, LMemoryStream);
            }
        }

        public static object DeSerialize(Type Type, Stream Stream, bool ThrowException = false)
        {
            if (Stream.Length == 0)
            {
                return null;
            }

            XmlSerializer LXmlSerializer = new XmlSerializer(Type);
            try
            {
                Stream.Position = 0;
                using (XmlReader LReader = XmlReader.Create(Stream, ReaderSettings))
                {
                    return LXmlSerializer.Deserialize(LReader);
                }
            }
            catch (Exception E)
            {
                if (ThrowException)
                {
                    throw;
                }
                else
                {
                    Console.WriteLine(E);
                    return null;
                }
            }
        }

        public static object DeSerialize(object InitialObject, Stream Stream, ref bool Valid)
        {
            if (Stream.Length == 0)
            {
                Valid = false;
                return InitialObject;
            }

            object LResult = DeSerialize(InitialObject.GetType(), Stream, false);
            Valid = LResult != null;
            return Valid ? LResult : InitialObject;
        }

        public static object DeSerialize(object InitialObject, Stream Stream)
        {
            if (Stream.Length == 0)
            {
                return InitialObject;
            }
            bool LValid = false;
            return DeSerialize(InitialObject, Stream, ref LValid);
        }

        public static object DeSerialize(Type Type, byte[] Value, bool ThrowException = false)
        {
            if (Value == null || Value.Length == 0)
            {
                return null;
            }
            using (MemoryStream LMemoryStream = new MemoryStream(Value))
            {
                return DeSerialize(Type, LMemoryStream, ThrowException);
            }
        }

        public static object DeSerialize(Type Type, string Value, bool ThrowException = false)
        {
            if (String.IsNullOrEmpty(Value))
            {
                return null;
            }
            return DeSerialize(Type, GetBytes(Value), ThrowException);
        }

        public static object DeSerialize(object InitialObject, byte[] Value, ref bool Valid)
        {
            if (Value == null || Value.Length == 0)
            {
                Valid = false;
                return InitialObject;
            }

            object LResult = DeSerialize(InitialObject.GetType(), Value, false);
            Valid = LResult != null;
            return Valid ? LResult : InitialObject;
        }

        public static object DeSerialize(object InitialObject, string Value, ref bool Valid)
        {
            if (String.IsNullOrEmpty(Value))
            {
                Valid = false;
                return InitialObject;
            }
            return DeSerialize(InitialObject, GetBytes(Value), ref Valid);
        }


        public static object DeSerialize(object InitialObject, byte[] Value)
        {
            if (Value == null || Value.Length == 0)
            {
                return InitialObject;
            }
            bool LValid = false;
            return DeSerialize(InitialObject, Value, ref LValid);
        }

        public static object DeSerialize(object InitialObject, string Value)
        {
            if (String.IsNullOrEmpty(Value))
            {
                return InitialObject;
            }
            return DeSerialize(InitialObject, GetBytes(Value));
        }

        public static object DeSerializeFromFile(Type Type, string FileName)
        {
            FileInfo LFileData = new FileInfo(FileName);
            if (!LFileData.Exists || LFileData.Length == 0)
            {
                return null;
            }
            using (FileStream LFileStream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return DeSerialize(Type, LFileStream);
            }
        }
        public static object DeSerializeFromFile(Type Type, object InitialObject, string FileName, ref bool Valid)
        {
            object LResult = DeSerializeFromFile(Type != null ? Type : InitialObject.GetType(), FileName);
            Valid = LResult != null;
            return Valid ? LResult : InitialObject;
        }

        public static object DeSerializeFromFile(object InitialObject, string FileName, ref bool Valid)
        {
            return DeSerializeFromFile((Type)null, InitialObject, FileName, ref Valid);
        }

        public static object DeSerializeFromFile(Type Type, object InitialObject, string FileName)
        {
            bool LValid = false;
            return DeSerializeFromFile(Type, InitialObject, FileName, ref LValid);
        }

        public static object DeSerializeFromFile(object InitialObject, string FileName)
        {
            return DeSerializeFromFile((Type)null, InitialObject, FileName);
        }
        #endregion
    }
}
