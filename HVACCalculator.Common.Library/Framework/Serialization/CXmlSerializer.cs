/*
 * Converts objects to XML and back with XmlSerializer, using shared settings built once in the
 * static constructor: no namespace attributes, no XML declaration, and CSerializerBase's encoding.
 * Serialize writes to a stream and returns the bytes after the first three; the string, memory and
 * file variants wrap it. Every read path ends in DeSerialize(Type, Stream), which returns null for
 * empty input or, unless ThrowException is set, for any parse error. Overloads taking an
 * InitialObject use its runtime type and return it unchanged when the result is null, reporting
 * success through Valid.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Framework.Exception;
using Framework.Logging;

namespace Framework.Serialization
{
    public class CXmlSerializer : CSerializerBase
    {
        public static XmlSerializerNamespaces Namespaces { get; protected set; }
        public static XmlReaderSettings ReaderSettings { get; protected set; }
        public static XmlWriterSettings WriterSettings { get; protected set; }
        static CXmlSerializer()
        {
            Namespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding the
            // xsi and xsd namespace declarations to the root element.
            Namespaces.Add("", "");
            ReaderSettings = new XmlReaderSettings()
            {
                CloseInput = false
            };
            WriterSettings = new XmlWriterSettings()
            {
                NewLineHandling = NewLineHandling.Entitize,
                Encoding = Encoding,
                OmitXmlDeclaration = true
            };
        }
        public static byte[] Serialize(object Object, Stream Stream)
        {
            var Serializer = new XmlSerializer(Object.GetType());
            var Writer = XmlWriter.Create(Stream, WriterSettings);
            Serializer.Serialize(Writer, Object, Namespaces);
            // The UTF-8 writer emits a 3-byte byte order mark first, and it is skipped here. The
            // remaining bytes are read from position 3 to the end, so the stream must start empty.
            // For example, "<A />" gives a stream of length 8 and a 5-byte result.
            Stream.Position = 3;
            var Result = new byte[Stream.Length - 3];
            Stream.Read(Result, 0, Result.Length);
            return Result;
        }
        public static string SerializeAsString(object Object, Stream Stream)
        {
            return GetString(Serialize(Object, Stream));
        }
        /// <summary>
        /// FileMode.Create truncates any existing file. The file keeps the byte order mark, and the
        /// returned string doesn't.
        /// </summary>
        public static string SerializeToFile(object Object, string FileName)
        {
            using (var stream = File.Open(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                return SerializeAsString(Object, stream);
            }
        }
        public static byte[] Serialize(object Object)
        {
            using (var stream = new MemoryStream())
            {
                return Serialize(Object, stream);
            }
        }
        public static string SerializeAsString(object Object)
        {
            using (var stream = new MemoryStream())
            {
                return SerializeAsString(Object, stream);
            }
        }
        /// <summary>
        /// The stream is rewound to 0 whatever its current position. A caught error is printed
        /// through Console, so once the console redirect is installed it also reaches the file log.
        /// </summary>
        public static object DeSerialize(Type Type, Stream Stream, bool ThrowException = false)
        {
            if (Stream.Length == 0)
            {
                return null;
            }
            var Serializer = new XmlSerializer(Type);
            try
            {
                Stream.Position = 0;
                using (var Reader = XmlReader.Create(Stream, ReaderSettings))
                {
                    return Serializer.Deserialize(Reader);
                }
            }
            catch (System.Exception e)
            {
                if (ThrowException)
                {
                    throw;
                }
                else
                {
                    Console.WriteLine(e);
                    return null;
                }
            }
        }
        /// <summary>
        /// Valid is false for an empty stream or a failed parse, and in both cases InitialObject
        /// comes back.
        /// </summary>
        public static object DeSerialize(object InitialObject, Stream Stream, ref bool Valid)
        {
            if (Stream.Length == 0)
            {
                Valid = false;
                return InitialObject;
            }
            var Result = DeSerialize(InitialObject.GetType(), Stream);
            Valid = Result != null;
            return Valid ? Result : InitialObject;
        }
        
        public static object DeSerialize(object InitialObject, Stream Stream)
        {
            if (Stream.Length == 0)
            {
                return InitialObject;
            }
            bool valid = false;
            return DeSerialize(InitialObject, Stream, ref valid);
        }
        public static object DeSerialize(Type Type, byte[] Value, bool ThrowException = false)
        {
            if (Value == null || Value.Length == 0)
            {
                return null;
            }
            using (var stream = new MemoryStream(Value))
            {
                return DeSerialize(Type, stream, ThrowException);
            }
        }
        /// <summary>
        /// The string is turned into bytes with the shared encoding. Text without a byte order
        /// mark, such as SerializeAsString's output, parses as is.
        /// </summary>
        public static object DeSerialize(Type Type, string Value, bool ThrowException = false)
        {
            if (string.IsNullOrEmpty(Value))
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
            var Result = DeSerialize(InitialObject.GetType(), Value);
            Valid = Result != null;
            return Valid ? Result : InitialObject;
        }
        public static object DeSerialize(object InitialObject, string Value, ref bool Valid)
        {
            if (string.IsNullOrEmpty(Value))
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
            bool valid = false;
            return DeSerialize(InitialObject, Value, ref valid);
        }
        public static object DeSerialize(object InitialObject, string Value)
        {
            if (string.IsNullOrEmpty(Value))
            {
                return InitialObject;
            }
            return DeSerialize(InitialObject, GetBytes(Value));
        }
        /// <summary>
        /// A missing or zero-length file returns null without being opened. FileShare.ReadWrite
        /// lets other handles keep writing to it meanwhile.
        /// </summary>
        public static object DeSerializeFromFile(Type Type, string FileName)
        {
            var fileInfo = new FileInfo(FileName);
            if (!fileInfo.Exists || fileInfo.Length == 0)
            {
                return null;
            }
            else
            {
                using (var stream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return DeSerialize(Type, stream);
                }
            }
        }
        public static object DeSerializeFromFile(Type Type, object InitialObject, string FileName, ref bool Valid)
        {
            // A non-null Type takes precedence over InitialObject's type. When Type is null,
            // InitialObject must be non-null.
            var Result = DeSerializeFromFile(Type != null ? Type : InitialObject.GetType(), FileName);
            Valid = Result != null;
            return Valid ? Result : InitialObject;
        }
        public static object DeSerializeFromFile(object InitialObject, string FileName, ref bool Valid)
        {
            return DeSerializeFromFile(null, InitialObject, FileName, ref Valid);
        }
        public static object DeSerializeFromFile(Type Type, object InitialObject, string FileName)
        {
            bool valid = false;
            return DeSerializeFromFile(Type, InitialObject, FileName, ref valid);
        }
        public static object DeSerializeFromFile(object InitialObject, string FileName)
        {
            return DeSerializeFromFile(null, InitialObject, FileName);
        }
    }
}
