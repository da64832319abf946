// Stand-in for the ERP application server. It listens at FacadeURL, reads each call that the
// framework's NetAccesser posts, answers it from PostgreSQL and sends the result back.
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace TemplateServer
{
    public static class Server
    {
        /// <summary>Usage: TemplateServer.exe URL CONNECTION-STRING</summary>
        public static void Main(string[] args)
        {
            Start(args[0], args[1]).Join();
        }

        public static Thread Start(string url, string connectionString)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Thread thread = new Thread(() => Serve(listener, new Database(connectionString)));
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        private static void Serve(HttpListener listener, Database database)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                object[] reply;
                try
                {
                    object[] call = (object[])formatter.Deserialize(context.Request.InputStream);
                    reply = new object[] { null, database.Call((string)call[0], (string)call[1], (string)call[2], call[3]) };
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    reply = new object[] { e.Message, null };
                }
                MemoryStream body = new MemoryStream();
                formatter.Serialize(body, reply);
                context.Response.ContentLength64 = body.Length;
                body.WriteTo(context.Response.OutputStream);
                context.Response.Close();
            }
        }
    }
}
