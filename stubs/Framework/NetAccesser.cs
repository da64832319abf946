// Stand-in for the framework's remote-call client (Romens.RCP.NET). It posts each call to the
// application server at FacadeURL and returns what the server answers, or throws what it raised.
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;

namespace Romens.RCP.NET
{
    public enum emLinkType { Auto, refless, External }

    public class NetAccesser
    {
        private readonly string url;

        public NetAccesser(string facadeURL, emLinkType linkType)
        {
            url = facadeURL;
        }

        public object DoPostBack(string facade, string userGuid, string queryType, object param)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Proxy = null;
            using (Stream body = request.GetRequestStream())
                formatter.Serialize(body, new object[] { facade, userGuid, queryType, param });
            using (WebResponse response = request.GetResponse())
            using (Stream body = response.GetResponseStream())
            {
                object[] reply = (object[])formatter.Deserialize(body);
                if (reply[0] != null)
                    throw new ApplicationException((string)reply[0]);
                return reply[1];
            }
        }
    }
}

namespace Romens.Common.PublicString
{
    /// <summary>The signed-in operator, set by the start.</summary>
    public static class OperatorInfo
    {
        public static string UserGuid = string.Empty;
        public static string DBType = string.Empty;
    }
}
