// Stand-in for the cloud quote service (POST /Cx3d_CloudReport/P_ProductPrice/CalculateBomData).
// It takes {"bomxml":"<SceneBOM...>"} with a bearer token and answers the BOM it received as the
// priced SceneBOM in {"Data":...,"Total":0,"Success":"true","Msg":"","ErrorCode":0}; the real
// service's pricing is not rebuilt. Binds to 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using Newtonsoft.Json;

namespace QuoteService
{
    public class QuoteServiceHost : IDisposable
    {
        public const string PathCalculateBomData = "/Cx3d_CloudReport/P_ProductPrice/CalculateBomData";

        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        /// <summary>The address to give the client as its host, e.g. http://127.0.0.1:8735</summary>
        public string Host { get; private set; }

        public QuoteServiceHost(int port)
        {
            Host = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Host + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Write(context.Response, 500, Answer("", "false", ex.Message, 500));
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest req = context.Request;
            if (req.HttpMethod != "POST" || req.Url.AbsolutePath != PathCalculateBomData)
            {
                Write(context.Response, 404, Answer("", "false", "not found", 404));
                return;
            }
            string auth = req.Headers["Authorization"];
            if (auth == null || !auth.StartsWith("Bearer ") || auth.Substring(7).Trim() == "")
            {
                Write(context.Response, 401, Answer("", "false", "unauthorized", 401));
                return;
            }
            string body;
            using (StreamReader reader = new StreamReader(req.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            Dictionary<string, string> param = JsonConvert.DeserializeObject<Dictionary<string, string>>(body);
            string bomxml;
            if (param == null || !param.TryGetValue("bomxml", out bomxml) || string.IsNullOrEmpty(bomxml))
            {
                Write(context.Response, 200, Answer("", "false", "bomxml is empty", 1));
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(bomxml);
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "SceneBOM")
            {
                Write(context.Response, 200, Answer("", "false", "bomxml is not a SceneBOM", 1));
                return;
            }
            Write(context.Response, 200, Answer(doc.DocumentElement.OuterXml, "true", "", 0));
        }

        private static string Answer(string data, string success, string msg, int errorCode)
        {
            return JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "Data", data }, { "Total", 0 }, { "Success", success }, { "Msg", msg }, { "ErrorCode", errorCode }
            });
        }

        private static void Write(HttpListenerResponse response, int status, string json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            response.StatusCode = status;
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }
    }
}
