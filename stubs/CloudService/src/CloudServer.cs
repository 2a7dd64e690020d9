// Stand-in for the product's cloud web services on 127.0.0.1: the REST routes (update news, cloud
// share, the user's model library) and the SOAP methods (cloud render, model upload) that 009
// BririVik calls, and 006's cloud design unit upload. It answers from what it holds: data seeded through the public lists below and
// what clients send (registrations, jobs, uploaded chunks and files). The product library's routes
// and the refused sign-in and licence routes are in CloudServer.Library.cs.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace CloudService
{
    public partial class CloudServer : IDisposable
    {
        public const string Tns = "http://tempuri.org/";

        private readonly HttpListener listener = new HttpListener();
        private readonly object locker = new object();
        private Thread thread;

        public string BaseUrl { get; private set; }

        // ---- data the service holds (tests and the data owner seed these) ----
        public class UpdateNote { public string Sign; public string Id; public string Name; public string Version; }
        public class TitleInfo { public string Title; public List<string[]> Adverts = new List<string[]>(); public List<string[]> News = new List<string[]>(); }
        public class SharedItem { public string Company; public bool IsHouse; public string Style; public string Type; }
        public class Product { public string Id; public string Sf; public string TypeId; public int PType; public string Name; public string PlantTypeName; public string UrlPath; }
        public class PartsType { public string Sf; public int Id; public int ParentId; public string Name; }
        public class NamedItem { public string Client; public string Id; public string Name; public string Url; }
        public class CloudUser { public string SerialCode; public string Client; public string UserId; public string UserName; }
        public class RenderJob { public string JobId; public string JobName; public string UserId; public string ServerName; public byte[] Picture; public string RenderServer; public byte[] File; }

        public List<UpdateNote> UpdateNotes = new List<UpdateNote>();
        public Dictionary<string, TitleInfo> Titles = new Dictionary<string, TitleInfo>();
        public List<SharedItem> SharedItems = new List<SharedItem>();
        public Dictionary<string, int> ShareUsers = new Dictionary<string, int>();
        public List<Product> Products = new List<Product>();
        public List<PartsType> PartsTypes = new List<PartsType>();
        public List<NamedItem> ModelUrls = new List<NamedItem>();
        public List<NamedItem> Materials = new List<NamedItem>();
        public List<NamedItem> Styles = new List<NamedItem>();
        public List<CloudUser> CloudUsers = new List<CloudUser>();
        /// <summary>render cost per "grade,type"</summary>
        public Dictionary<string, float> Costs = new Dictionary<string, float>();
        public List<RenderJob> Jobs = new List<RenderJob>();
        public List<string> PanoramaRegistrations = new List<string>();
        /// <summary>files served under /files/ (models a house names)</summary>
        public string FilesDir;
        /// <summary>finished uploads served under /upload/</summary>
        public Dictionary<string, byte[]> Uploaded = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, MemoryStream> chunks = new Dictionary<string, MemoryStream>();
        [JsonProperty] private int nextId = 1000;

        public CloudServer(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (Exception) { }
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            int status = 200;
            string contentType = "application/json; charset=utf-8";
            byte[] body;
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                while (path.Contains("//")) path = path.Replace("//", "/");
                string query = ctx.Request.Url.Query.TrimStart('?');
                string text = "";
                if (ctx.Request.HasEntityBody)
                {
                    using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) text = r.ReadToEnd();
                }

                if (path.StartsWith("/files/", StringComparison.OrdinalIgnoreCase) || path.StartsWith("/upload/", StringComparison.OrdinalIgnoreCase))
                {
                    body = GetFile(path);
                    contentType = "application/octet-stream";
                    if (body == null) { status = 404; body = new byte[0]; }
                }
                else if (path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
                {
                    contentType = "text/xml; charset=utf-8";
                    if (ctx.Request.HttpMethod == "GET" && query.Equals("WSDL", StringComparison.OrdinalIgnoreCase))
                        body = Encoding.UTF8.GetBytes(Wsdl());
                    else
                        body = Encoding.UTF8.GetBytes(Soap(path, text, out status));
                }
                else
                {
                    Dictionary<string, string> args = ParseForm(query);
                    foreach (var kv in ParseForm(ctx.Request.HttpMethod == "POST" ? text : "")) args[kv.Key] = kv.Value;
                    string json = Rest(path.ToLowerInvariant(), args) ?? RestLibrary(path.ToLowerInvariant(), args, ctx.Request.HttpMethod);
                    if (json == null) { status = 404; json = "\"not found\""; }
                    body = Encoding.UTF8.GetBytes(json);
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes(ex.Message);
            }
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = contentType;
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.OutputStream.Close();
            }
            catch (Exception) { }
        }

        private static Dictionary<string, string> ParseForm(string s)
        {
            Dictionary<string, string> d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in (s ?? "").Split('&'))
            {
                if (pair.Length == 0) continue;
                int i = pair.IndexOf('=');
                string k = i < 0 ? pair : pair.Substring(0, i);
                string v = i < 0 ? "" : pair.Substring(i + 1);
                d[Uri.UnescapeDataString(k.Replace('+', ' '))] = Uri.UnescapeDataString(v.Replace('+', ' '));
            }
            return d;
        }

        private static string Arg(Dictionary<string, string> a, string k)
        {
            string v;
            return a.TryGetValue(k, out v) ? v : "";
        }

        /// <summary>a JSON string literal holding the JSON of o (how these APIs answer)</summary>
        private static string Json2(object o)
        {
            return JsonConvert.SerializeObject(JsonConvert.SerializeObject(o));
        }

        private byte[] GetFile(string path)
        {
            string name = Uri.UnescapeDataString(path.Substring(path.IndexOf('/', 1) + 1));
            lock (locker)
            {
                if (path.StartsWith("/upload/", StringComparison.OrdinalIgnoreCase))
                {
                    byte[] data;
                    return Uploaded.TryGetValue(name, out data) ? data : null;
                }
            }
            if (FilesDir == null || name.Contains("..")) return null;
            string file = Path.Combine(FilesDir, name);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        // ---------------------------------------------------------------- REST
        private string Rest(string path, Dictionary<string, string> a)
        {
            lock (locker)
            {
                switch (path)
                {
                    case "/cx3d_news/c_update/getsigndatalist":
                        {
                            int page = Math.Max(1, int.Parse(Arg(a, "PageIndex") == "" ? "1" : Arg(a, "PageIndex")));
                            int rows = int.Parse(Arg(a, "PageRows") == "" ? "20" : Arg(a, "PageRows"));
                            var all = UpdateNotes.Where(n => n.Sign == Arg(a, "sign"));
                            all = Arg(a, "SortType") == "desc" ? all.OrderByDescending(n => new Version(n.Version)) : all.OrderBy(n => new Version(n.Version));
                            var list = all.ToList();
                            return JsonConvert.SerializeObject(new
                            {
                                Success = true,
                                Msg = "",
                                Total = list.Count,
                                Data = list.Skip((page - 1) * rows).Take(rows).Select(n => new { n.Id, n.Name, n.Version }).ToList()
                            });
                        }
                    case "/cx3d_news/c_title/getsigndatalist":
                        {
                            TitleInfo t;
                            if (!Titles.TryGetValue(Arg(a, "sign"), out t)) return "{}";
                            return JsonConvert.SerializeObject(new
                            {
                                titleModel = new { Name = t.Title },
                                AdvertisementList = t.Adverts.Select(x => new { ImgPath = x[0], TargetUrl = x[1] }).ToList(),
                                NewsStartedList = t.News.Select(x => new { Name = x[0], Url = x[1], UpdateTime = x[2] }).ToList()
                            });
                        }
                    case "/api/user/getregister":
                        {
                            string company = Arg(a, "company"), sn = Arg(a, "sn");
                            if (company == "" || sn == "")
                                return Json2(new { Result = "false", Msg = "缺少公司或软件号", ID = 0 });
                            string key = company + "|" + sn;
                            int id;
                            if (ShareUsers.TryGetValue(key, out id))
                                return Json2(new { Result = "true", Msg = "软件号已经注册过", ID = id });
                            id = ++nextId;
                            ShareUsers[key] = id;
                            return Json2(new { Result = "true", Msg = "注册成功", ID = id });
                        }
                    case "/api/filter/gethouse":
                    case "/api/filter/getunit":
                        {
                            bool house = path.EndsWith("gethouse");
                            var items = SharedItems.Where(x => x.Company == Arg(a, "company") && x.IsHouse == house).ToList();
                            return Json2(new
                            {
                                Styles = items.Select(x => x.Style).Distinct().ToList(),
                                Types = items.Select(x => x.Type).Distinct().ToList()
                            });
                        }
                    case "/api/partsbase/postselfproducts":
                        {
                            int page = Math.Max(1, int.Parse(Arg(a, "PageIndex")));
                            int rows = int.Parse(Arg(a, "PageRows"));
                            string tId = Arg(a, "tId");
                            int ptype = int.Parse(Arg(a, "ptype") == "" ? "0" : Arg(a, "ptype"));
                            var list = Products.Where(p => p.Sf == Arg(a, "sf") && (tId == "" || tId == "0" || p.TypeId == tId) && (ptype == 0 || p.PType == ptype)).ToList();
                            return Json2(new
                            {
                                PageIndex = page,
                                TotalCount = list.Count,
                                DataList = list.Skip((page - 1) * rows).Take(rows).Select(p => new { p.Id, p.Name, p.PlantTypeName, p.UrlPath }).ToList()
                            });
                        }
                    case "/api/partsbase/postdelproduct":
                        {
                            int n = Products.RemoveAll(p => p.Sf == Arg(a, "sf") && p.Id == Arg(a, "id"));
                            return Json2(new { Success = n > 0, Msg = n > 0 ? "删除成功" : "模型不存在", Data = Arg(a, "id") });
                        }
                    case "/api/partsbase/modelurl":
                        return Json2(ModelUrls.Where(m => m.Client == Arg(a, "Client")).Select(m => new { m.Name, m.Url }).ToList());
                    case "/api/partsbase/edituserpartstype":
                        {
                            string sf = Arg(a, "sf");
                            int id = int.Parse(Arg(a, "Id") == "" ? "0" : Arg(a, "Id"));
                            int pid = int.Parse(Arg(a, "PId") == "" ? "-1" : Arg(a, "PId"));
                            PartsType t = PartsTypes.FirstOrDefault(x => x.Sf == sf && x.Id == id);
                            if (id != 0 && t == null)
                                return Json2(new { Success = false, Msg = "分类不存在", Data = "" });
                            if (t == null)
                            {
                                t = new PartsType { Sf = sf, Id = ++nextId };
                                PartsTypes.Add(t);
                            }
                            t.ParentId = pid;
                            t.Name = Arg(a, "Name");
                            return Json2(new { Success = true, Msg = "", Data = t.Id.ToString() });
                        }
                    case "/api/partsbase/userpartstype":
                        return Json2(PartsTypes.Where(x => x.Sf == Arg(a, "sf")).Select(x => new { x.Id, x.ParentId, x.Name }).ToList());
                    case "/api/partsbase/deluserpartstype":
                        {
                            string sf = Arg(a, "sf");
                            List<int> ids = new List<int> { int.Parse(Arg(a, "Id")) };
                            for (int i = 0; i < ids.Count; i++)
                                ids.AddRange(PartsTypes.Where(x => x.Sf == sf && x.ParentId == ids[i]).Select(x => x.Id));
                            int n = PartsTypes.RemoveAll(x => x.Sf == sf && ids.Contains(x.Id));
                            return Json2(new { Success = n > 0, Msg = n > 0 ? "" : "分类不存在", Data = n.ToString() });
                        }
                    case "/api/partsbase/mat":
                        return Json2(Materials.Where(m => m.Client == Arg(a, "client")).Select(m => new { m.Id, m.Name }).ToList());
                }
            }
            return null;
        }

        // ---------------------------------------------------------------- SOAP
        private static readonly Dictionary<string, string[]> Methods = new Dictionary<string, string[]>
        {
            { "GetCybeniaUsers", new[] { "serialCode", "clientName" } },
            { "GetCybeniaUsers__ByUserId", new[] { "userId", "clientName" } },
            { "CreateJob", new[] { "jobName", "userId", "renderType", "renderGrade", "imageWidth", "imageHeight", "lightNess", "clientName", "sampleRoom", "costType", "costValue", "serverName" } },
            { "SaveJobPicture", new[] { "jobId", "picture" } },
            { "GetCostValues", new[] { "serialCode", "renderGrade", "renderType" } },
            { "GetCx3dFileTotal", new string[0] },
            { "UpLoadRenderJob", new[] { "jobId", "fileData" } },
            { "GetPanorama", new[] { "serialCode", "count", "type" } },
            { "UpModelData", new[] { "number", "fileByte", "index", "count", "isimg", "ext", "mess" } },
            { "UpLoadUnitUpdate", new[] { "fileData", "serialCode", "md5", "fileType", "number", "name", "remark" } },
        };

        /// <summary>
        /// Unlike an ASP.NET .asmx service, whose WSDL also lists the messages, port types,
        /// bindings and service address, this one holds only the schema of each method's request
        /// and response elements.
        /// </summary>
        private static string Wsdl()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<wsdl:definitions xmlns:wsdl=\"http://schemas.xmlsoap.org/wsdl/\" xmlns:s=\"http://www.w3.org/2001/XMLSchema\" xmlns:tns=\"" + Tns + "\" targetNamespace=\"" + Tns + "\">");
            sb.Append("<wsdl:types><s:schema elementFormDefault=\"qualified\" targetNamespace=\"" + Tns + "\">");
            foreach (var m in Methods)
            {
                sb.Append("<s:element name=\"" + m.Key + "\"><s:complexType><s:sequence>");
                foreach (string p in m.Value)
                    sb.Append("<s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"" + p + "\" type=\"s:string\" />");
                sb.Append("</s:sequence></s:complexType></s:element>");
                sb.Append("<s:element name=\"" + m.Key + "Response\"><s:complexType><s:sequence><s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"" + m.Key + "Result\" type=\"s:string\" /></s:sequence></s:complexType></s:element>");
            }
            sb.Append("</s:schema></wsdl:types></wsdl:definitions>");
            return sb.ToString();
        }

        private string Soap(string path, string text, out int status)
        {
            status = 200;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            XmlElement call = null;
            foreach (XmlNode n in doc.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].ChildNodes)
                if (n is XmlElement) { call = (XmlElement)n; break; }
            Dictionary<string, XmlElement> p = new Dictionary<string, XmlElement>();
            foreach (XmlNode n in call.ChildNodes)
                if (n is XmlElement) p[n.LocalName] = (XmlElement)n;
            Func<string, string> s = k => p.ContainsKey(k) ? p[k].InnerText : "";
            Func<string, byte[]> b = k => Convert.FromBase64String(s(k));

            string result;
            lock (locker)
            {
                try
                {
                    result = Call(path, call.LocalName, s, b, p);
                }
                catch (Exception ex)
                {
                    status = 500;
                    return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                        + SecurityElement(ex.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                }
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + call.LocalName + "Response xmlns=\"" + Tns + "\">"
                + (result == null ? "" : "<" + call.LocalName + "Result>" + result + "</" + call.LocalName + "Result>")
                + "</" + call.LocalName + "Response></soap:Body></soap:Envelope>";
        }

        private static string SecurityElement(string v)
        {
            return System.Security.SecurityElement.Escape(v ?? "");
        }

        /// <summary>the render server a .asmx path belongs to: the path before /CloudRenderService.asmx</summary>
        private static string RenderServerOf(string path)
        {
            int i = path.LastIndexOf('/');
            return path.Substring(0, i);
        }

        private string Call(string path, string method, Func<string, string> s, Func<string, byte[]> b, Dictionary<string, XmlElement> p)
        {
            switch (method)
            {
                case "GetCybeniaUsers":
                case "GetCybeniaUsers__ByUserId":
                    {
                        bool byId = method.EndsWith("ByUserId");
                        CloudUser u = CloudUsers.FirstOrDefault(x => x.Client.ToLower() == s("clientName") &&
                            (byId ? x.UserId == s("userId") : x.SerialCode == s("serialCode")));
                        return SecurityElement(u == null
                            ? JsonConvert.SerializeObject(new { UserID = "", UserName = "", ErrMessage = "用户不存在" })
                            : JsonConvert.SerializeObject(new { UserID = u.UserId, u.UserName, ErrMessage = "" }));
                    }
                case "GetCostValues":
                    {
                        if (!CloudUsers.Any(x => x.SerialCode == s("serialCode"))) return "-1";
                        float cost;
                        return Costs.TryGetValue(s("renderGrade") + "," + s("renderType"), out cost) ? cost.ToString(System.Globalization.CultureInfo.InvariantCulture) : "-1";
                    }
                case "CreateJob":
                    {
                        if (!CloudUsers.Any(x => x.UserId == s("userId"))) return "";
                        RenderJob job = new RenderJob { JobId = (++nextId).ToString(), JobName = s("jobName"), UserId = s("userId"), ServerName = s("serverName") };
                        Jobs.Add(job);
                        return job.JobId;
                    }
                case "SaveJobPicture":
                    {
                        RenderJob job = Jobs.FirstOrDefault(j => j.JobId == s("jobId"));
                        if (job == null) return "0";
                        job.Picture = b("picture");
                        return "1";
                    }
                case "GetCx3dFileTotal":
                    return Jobs.Count(j => j.RenderServer == RenderServerOf(path) && j.File != null).ToString();
                case "UpLoadRenderJob":
                    {
                        RenderJob job = Jobs.FirstOrDefault(j => j.JobId == s("jobId"));
                        if (job == null || job.File != null) return "0";
                        job.File = b("fileData");
                        job.RenderServer = RenderServerOf(path);
                        return "1";
                    }
                case "GetPanorama":
                    PanoramaRegistrations.Add(s("serialCode"));
                    return "1";
                case "GetUserJobids":
                    return SecurityElement(string.Join("&", Jobs.Where(j => j.UserId == s("userId")).Select(j => j.JobId)));
                case "GetClientJob":
                    {
                        RenderJob job = Jobs.FirstOrDefault(j => j.JobId == s("jobId"));
                        return job == null ? null : "<JobId>" + job.JobId + "</JobId><JobName>" + SecurityElement(job.JobName) + "</JobName><State>" + (job.File == null ? "0" : "1") + "</State>";
                    }
                case "Upload":
                case "CUpload":
                case "UpModelData":
                    {
                        bool model = method == "UpModelData";
                        string name = model ? s("number") : s("fileName");
                        if (string.IsNullOrEmpty(name)) name = Guid.NewGuid().ToString("N");
                        int index = int.Parse(s("index")), count = int.Parse(s("count"));
                        string url = "";
                        bool ok = true;
                        MemoryStream ms;
                        if (index == 1 || !chunks.TryGetValue(name, out ms))
                        {
                            ms = new MemoryStream();
                            chunks[name] = ms;
                        }
                        byte[] data = b("fileByte");
                        ms.Write(data, 0, data.Length);
                        if (index == count)
                        {
                            chunks.Remove(name);
                            byte[] all = ms.ToArray();
                            ok = model || (all.LongLength == long.Parse(s("total")) && Md5(all) == s("md5").ToLower());
                            if (ok)
                            {
                                string file = name + "." + s("ext");
                                Uploaded[file] = all;
                                url = BaseUrl + "upload/" + file;
                            }
                        }
                        if (model)
                            return SecurityElement(JsonConvert.SerializeObject(new { Status = ok, Msg = url }));
                        return "<Status>" + (ok ? "true" : "false") + "</Status><FileName>" + SecurityElement(name) + "</FileName><UrlPath>" + SecurityElement(url) + "</UrlPath>";
                    }
                case "UpLoadUnitUpdate":
                    {
                        // the zipped unit or group of the cloud design upload: kept under /upload/ when its MD5 holds; the
                        // answer is the stored unit's page address, else the reason
                        byte[] data = b("fileData");
                        if (Md5(data) != s("md5").ToLower()) return "文件校验失败";
                        string file = "clouddesign_" + (++nextId) + ".zip";
                        Uploaded[file] = data;
                        return SecurityElement(BaseUrl + "upload/" + file + "?sn=" + Uri.EscapeDataString(s("serialCode")));
                    }
                case "UploadMat":
                    {
                        int n = 0;
                        foreach (XmlNode m in p["upLoad"].GetElementsByTagName("UpLoadMaterialModel", Tns))
                        {
                            XmlElement e = (XmlElement)m;
                            Func<string, string> f = k => e[k, Tns] == null ? "" : e[k, Tns].InnerText;
                            Products.Add(new Product { Id = (++nextId).ToString(), Sf = f("SerialCode"), TypeId = f("TypeId"), Name = f("Name"), UrlPath = f("UrlPath") });
                            n++;
                        }
                        return "<Status>" + (n > 0 ? "true" : "false") + "</Status><Msg>" + n + "</Msg>";
                    }
            }
            throw new InvalidOperationException("unknown method " + method);
        }

        private static string Md5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(data).Select(x => x.ToString("x2")));
        }
    }
}
