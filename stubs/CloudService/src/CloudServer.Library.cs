// Stand-in for the decoration site's web API that 006's main window and product-library panel call through 009
// (BRIRIVIK.RightMenuServices, DecorationServices) and their own dialogs: the parts base (types, goods, colours,
// styles, favourites), the decoration plans, the online custom products (types, goods, standard modules, door sets,
// compatible colours, technology files), the share upload, and the sign-in and licence routes. The data routes answer
// from the public lists below (seeded by tests or the data owner) and from what clients send; the sign-in, MAC,
// permission, trial and licence-verification routes always refuse: this stand-in signs nobody in and grants no licence.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CloudService
{
    public partial class CloudServer
    {
        // ---- the parts base (素材库) ----
        public class PartsBaseType { public string Client; public string Id; public string Pid = "0"; public string Name; public int Seq; }
        public class PartsBaseProduct
        {
            public string Client; public int Id; public string TypeId; public string Name; public string No;
            /// <summary>package and picture, relative to the download address (e.g. "files/p7.cxp")</summary>
            public string Package; public string ImgPath;
            public string StyleId; public string ColorId; public string PlantTypeName; public int Flag;
            /// <summary>when the product was put up or last changed</summary>
            public DateTime Time;
            public double Price, Width, Length, Height;
        }
        public class FavouriteType { public string Sf; public int Id; public string Name; }
        /// <summary>a product in the favourites of serial Sf, under favourite type TypeId (0: uncategorised)</summary>
        public class Favourite { public string Sf; public int TypeId; public int ProductId; }
        public class Plan { public string Sf; public string Id; public string Name; public string ImgPath; }
        public class PlanGood { public string PlanId; public int ProductId; }

        public List<PartsBaseType> PartsBaseTypes = new List<PartsBaseType>();
        public List<PartsBaseProduct> PartsBaseProducts = new List<PartsBaseProduct>();
        public List<NamedItem> Colors = new List<NamedItem>();
        public List<FavouriteType> FavouriteTypes = new List<FavouriteType>();
        public List<Favourite> Favourites = new List<Favourite>();
        public List<Plan> Plans = new List<Plan>();
        public List<PlanGood> PlanGoods = new List<PlanGood>();

        // ---- online custom products (在线定制) ----
        public class DzType { public string Client; public string Id; public string ParentId = "0"; public string BigClass; public string BigClassText; public string GroupTypeText; public string PathText; public string Title; }
        /// <summary>File and Img are names under FilesDir, served at /files/</summary>
        public class DzProduct { public string Client; public string Id; public string Code; public string TypeId; public string Name; public string Img; public string File; }
        public class ComposeType { public string Client; public string ID; public string ParentID = "0"; public string Name; }
        public class Compose { public string Client; public string ID; public string TypeID; public string Name; public string Number; public string Img; public string File; }
        public class DoorSet { public string Client; public string DoorLinkName, DoorLinkNumber, DoorType, CoverType, ThickType, DoorThick, PanelThick, Offset; }
        public class ColorMatThick { public string Client; public string ColorText, BaseMatText, Thick, InClude; }
        public class TechFile { public string Client; public string Name; public string TypeText; public string File; public string DomContent; }

        public List<DzType> DzTypes = new List<DzType>();
        public List<DzProduct> DzProducts = new List<DzProduct>();
        public List<ComposeType> ComposeTypes = new List<ComposeType>();
        public List<Compose> Composes = new List<Compose>();
        public List<DoorSet> DoorSets = new List<DoorSet>();
        public List<ColorMatThick> ColorMatThicks = new List<ColorMatThick>();
        public List<TechFile> TechFiles = new List<TechFile>();

        // ---- shares uploaded through api/share/upload ----
        public class ShareUpload { public int UserId; public string Client; public string Sf; public string Title; public string FileType; public string Style; public string Type; public byte[] File; }
        public List<ShareUpload> ShareUploads = new List<ShareUpload>();

        /// <summary>rows per page of the paged lists</summary>
        public int PageRows = 20;

        private static bool Same(string a, string b)
        {
            return string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);
        }

        private static int Int(string s, int empty)
        {
            int v;
            return int.TryParse(s, out v) ? v : empty;
        }

        /// <summary>the address of a file under FilesDir, "" for none</summary>
        private string FileUrl(string name)
        {
            return string.IsNullOrEmpty(name) ? "" : BaseUrl + "files/" + name;
        }

        /// <summary>the MD5 of a served file (relative path, "files/" optional), "" when it is not there</summary>
        private string FileMd5(string name)
        {
            if (string.IsNullOrEmpty(name) || FilesDir == null) return "";
            if (name.StartsWith("files/", StringComparison.OrdinalIgnoreCase)) name = name.Substring(6);
            string file = Path.Combine(FilesDir, name);
            return File.Exists(file) ? Md5(File.ReadAllBytes(file)) : "";
        }

        /// <summary>root and every node below it in a parent-linked list</summary>
        private static HashSet<string> Below<T>(string root, IEnumerable<T> nodes, Func<T, string> id, Func<T, string> parent)
        {
            HashSet<string> ids = new HashSet<string> { root };
            List<T> all = nodes.ToList();
            for (bool grew = true; grew;)
            {
                grew = false;
                foreach (T n in all)
                    if (ids.Contains(parent(n)) && ids.Add(id(n)))
                        grew = true;
            }
            return ids;
        }

        private object PageOf(IEnumerable<PartsBaseProduct> products, int page)
        {
            page = Math.Max(1, page);
            var list = products.ToList();
            return new
            {
                PageIndex = page,
                TotalCount = list.Count,
                PageCount = (list.Count + PageRows - 1) / PageRows,
                DataList = list.Skip((page - 1) * PageRows).Take(PageRows).Select(Card).ToList()
            };
        }

        /// <summary>a parts-base product as the panel's card reads it (ModelProducts with its tbl_products row)</summary>
        private object Card(PartsBaseProduct p)
        {
            PartsBaseType type = PartsBaseTypes.FirstOrDefault(t => t.Id == p.TypeId);
            PartsBaseType parent = type == null ? null : PartsBaseTypes.FirstOrDefault(t => t.Id == type.Pid);
            return new
            {
                Id = p.Id.ToString(),
                p.Name,
                p.PlantTypeName,
                p.Flag,
                PSTypeName = type == null ? "" : type.Name,
                PMTypeName = parent == null ? "" : parent.Name,
                Product = new
                {
                    id = p.Id,
                    pname = p.Name,
                    pno = p.No,
                    md5 = FileMd5(p.Package),
                    package = p.Package,
                    imgpath = p.ImgPath,
                    price = p.Price,
                    pwidth = p.Width,
                    plength = p.Length,
                    pheight = p.Height
                }
            };
        }

        private static string Refused(string msg)
        {
            return JsonConvert.SerializeObject(new { Success = false, Msg = msg, Data = (object)null });
        }

        // ---------------------------------------------------------------- REST (product library, sign-in)
        private string RestLibrary(string path, Dictionary<string, string> a, string method)
        {
            lock (locker)
            {
                switch (path)
                {
                    // -- sign-in and licence: always refused --
                    case "/api/user/autologin":
                        return Refused("软件号或授权码错误");
                    case "/api/user/login":
                        return Refused("账号或密码错误");
                    case "/api/user/freetrial":
                        return Refused("暂不受理试用申请");
                    case "/api/user/submitclogin":
                    case "/api/user/checkmac":
                        return Refused("用户未登录");
                    case "/api/user/permission":
                        // nobody is signed in here, so nobody holds a permission
                        return "[]";
                    case "/login/verify":
                    case "/login/refresh":
                        // the software verification (config keys LogIn-Cynenor / LogIn-Sybetix and their Refresh): RetCode 1 is
                        // "serial or author code wrong"
                        return "<html><body>RetCode=1</body></html>";

                    // -- parts base --
                    case "/api/partsbase/partstype":
                        return JsonConvert.SerializeObject(PartsBaseTypes.Where(t => Same(t.Client, Arg(a, "client")))
                            .Select(t => new { id = t.Id, pid = t.Pid, tname = t.Name, seq = t.Seq }).ToList());
                    case "/api/partsbase/color":
                        return JsonConvert.SerializeObject(Colors.Where(c => Same(c.Client, Arg(a, "client"))).Select(c => new { id = c.Id, cname = c.Name }).ToList());
                    case "/api/partsbase/style":
                        {
                            var styles = Styles.Where(m => Same(m.Client, Arg(a, "client"))).ToList();
                            // GET (the model upload's style list) reads a JSON string holding [{Id, Name}]; POST (the product
                            // panel's style filter) reads [{id, sname}].
                            if (method == "POST")
                                return JsonConvert.SerializeObject(styles.Select(m => new { id = m.Id, sname = m.Name }).ToList());
                            return Json2(styles.Select(m => new { m.Id, m.Name }).ToList());
                        }
                    case "/api/partsbase/products":
                        {
                            string client = Arg(a, "client"), typeId = Arg(a, "typeid"), name = Arg(a, "name");
                            string style = Arg(a, "styleid"), color = Arg(a, "colorid");
                            HashSet<string> types = typeId == "" || typeId == "0" ? null
                                : Below(typeId, PartsBaseTypes.Where(t => Same(t.Client, client)), t => t.Id, t => t.Pid);
                            var list = PartsBaseProducts.Where(p => Same(p.Client, client) && (types == null || types.Contains(p.TypeId))
                                && (name == "" || (p.Name ?? "").Contains(name)) && (style == "" || p.StyleId == style) && (color == "" || p.ColorId == color));
                            // orderby 1: by time, 3: by attention (most collected), else newest; isasc 1: ascending, else descending
                            Func<PartsBaseProduct, long> key;
                            switch (Arg(a, "orderby"))
                            {
                                case "1": key = p => p.Time.Ticks; break;
                                case "3": key = p => Favourites.Count(f => f.ProductId == p.Id); break;
                                default: key = p => p.Id; break;
                            }
                            list = Arg(a, "isasc") == "1" ? list.OrderBy(key) : list.OrderByDescending(key);
                            return JsonConvert.SerializeObject(PageOf(list, Int(Arg(a, "pageindex"), 1)));
                        }
                    case "/api/partsbase/customtypes":
                        return JsonConvert.SerializeObject(FavouriteTypes.Where(t => t.Sf == Arg(a, "sf")).Select(t => new { t.Id, t.Name }).ToList());
                    case "/api/partsbase/collect":
                        {
                            int typeId = Int(Arg(a, "typeid"), -1);
                            var ids = Favourites.Where(f => f.Sf == Arg(a, "sf") && (typeId == -1 || f.TypeId == typeId)).Select(f => f.ProductId).ToList();
                            return JsonConvert.SerializeObject(PageOf(ids.Select(id => PartsBaseProducts.FirstOrDefault(p => p.Id == id)).Where(p => p != null),
                                Int(Arg(a, "pageindex"), 1)));
                        }

                    // -- decoration plans --
                    case "/api/decoration/plans":
                        return JsonConvert.SerializeObject(Plans.Where(p => p.Sf == Arg(a, "sf")).Select(p => new { p.Id, p.Name, p.ImgPath }).ToList());
                    case "/api/decoration/planproducts":
                        {
                            Plan plan = Plans.FirstOrDefault(p => p.Sf == Arg(a, "sf") && p.Id == Arg(a, "planid"));
                            var goods = plan == null ? new List<PartsBaseProduct>() : PlanGoods.Where(g => g.PlanId == plan.Id)
                                .Select(g => PartsBaseProducts.FirstOrDefault(p => p.Id == g.ProductId)).Where(p => p != null).ToList();
                            return JsonConvert.SerializeObject(new { PageIndex = 1, TotalCount = goods.Count, PageCount = 1, DataList = goods.Select(Card).ToList() });
                        }

                    // -- online custom products --
                    case "/api/dz/producttypes":
                        {
                            var types = DzTypes.Where(t => Same(t.Client, Arg(a, "client")) && t.BigClass == Arg(a, "bigclass")).ToList();
                            Func<string, object> children = null;
                            children = pid =>
                            {
                                var nodes = types.Where(t => t.ParentId == pid).ToList();
                                if (nodes.Count == 0) return null;
                                return nodes.Select(t => new { t.Id, t.BigClassText, t.GroupTypeText, t.PathText, t.Title, Children = children(t.Id) }).ToList();
                            };
                            return JsonConvert.SerializeObject(new { ErrorCode = 0, Msg = "", Data = children("0") ?? new object[0] });
                        }
                    case "/api/dz/products":
                        {
                            string client = Arg(a, "client");
                            HashSet<string> types = Below(Arg(a, "typeid"), DzTypes.Where(t => Same(t.Client, client)), t => t.Id, t => t.ParentId);
                            var list = DzProducts.Where(p => Same(p.Client, client) && types.Contains(p.TypeId)).ToList();
                            int page = Math.Max(1, Int(Arg(a, "pageindex"), 1));
                            return JsonConvert.SerializeObject(new
                            {
                                ErrorCode = 0,
                                Msg = list.Count.ToString(),
                                Data = list.Skip((page - 1) * PageRows).Take(PageRows).Select(DzCard).ToList()
                            });
                        }
                    case "/api/dz/productbycode":
                        {
                            DzProduct p = DzProducts.FirstOrDefault(x => x.Code == Arg(a, "code"));
                            return p == null ? "null" : JsonConvert.SerializeObject(DzCard(p));
                        }
                    case "/api/dz/composetypes":
                        return JsonConvert.SerializeObject(ComposeTypes.Where(t => Same(t.Client, Arg(a, "client"))).Select(t => new { t.ID, t.ParentID, t.Name }).ToList());
                    case "/api/dz/composes":
                        return JsonConvert.SerializeObject(Composes.Where(c => Same(c.Client, Arg(a, "client")) && c.TypeID == Arg(a, "typeid"))
                            .Select(c => new { c.ID, c.Name, c.Number, ImgPath = FileUrl(c.Img), FilePath = FileUrl(c.File), MD5Code = FileMd5(c.File) }).ToList());
                    case "/api/dz/doorset":
                        return JsonConvert.SerializeObject(DoorSets.Where(d => Same(d.Client, Arg(a, "client")))
                            .Select(d => new { d.DoorLinkName, d.DoorLinkNumber, d.DoorType, d.CoverType, d.ThickType, d.DoorThick, d.PanelThick, d.Offset }).ToList());
                    case "/api/dz/colormatthick":
                        return JsonConvert.SerializeObject(ColorMatThicks.Where(c => Same(c.Client, Arg(a, "client")))
                            .Select(c => new { c.ColorText, c.BaseMatText, c.Thick, c.InClude }).ToList());
                    case "/api/dz/technologyfiles":
                        return JsonConvert.SerializeObject(TechFiles.Where(f => Same(f.Client, Arg(a, "client")))
                            .Select(f => new { f.Name, f.TypeText, FilePath = FileUrl(f.File), MD5Code = FileMd5(f.File), f.DomContent }).ToList());

                    // -- share upload: a registered share user's file, kept and listed in the company's share filters --
                    case "/api/share/upload":
                        {
                            int userId = Int(Arg(a, "userid"), 0);
                            if (!ShareUsers.ContainsValue(userId))
                                return Refused("分享用户不存在");
                            string fileType = Arg(a, "filetype");
                            ShareUploads.Add(new ShareUpload
                            {
                                UserId = userId, Client = Arg(a, "client"), Sf = Arg(a, "sf"), Title = Arg(a, "title"), FileType = fileType,
                                Style = Arg(a, "style"), Type = Arg(a, "type"), File = Convert.FromBase64String(Arg(a, "file"))
                            });
                            SharedItems.Add(new SharedItem { Company = Arg(a, "client"), IsHouse = fileType == "3", Style = Arg(a, "style"), Type = Arg(a, "type") });
                            return JsonConvert.SerializeObject(new { Success = true, Msg = "分享成功", Data = ShareUploads.Count.ToString() });
                        }
                }
            }
            return null;
        }

        private object DzCard(DzProduct p)
        {
            return new { p.Id, p.Name, ImgPath = FileUrl(p.Img), FilePath = FileUrl(p.File), MD5Code = FileMd5(p.File) };
        }
    }
}
