using System.Web.Script.Serialization;

namespace Framework.Serialization
{
    /// <summary>
    /// JSON text to and from objects through the framework's JavaScriptSerializer.
    /// </summary>
    public static class CJsonSerializer
    {
        public static JavaScriptSerializer Serializer { get; private set; } = new JavaScriptSerializer();
    }
}
