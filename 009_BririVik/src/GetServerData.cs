/*
 * Uploads one model block by calling UpModelData through WebHelper and reads the JSON text reply
 * into UpModelResult, so a caller gets a result object even when nothing comes back.
 */
using Cynenor_Common.Helper;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BririVik
{
    /// <summary>
    /// 立柜模型分块上传（PartsProduct 服务的 UpModelData 方法）
    /// </summary>
    public class GetServerData
    {
        /// <summary>
        /// 上传一块：参数依次为 编号、字节、块序号(从1开始)、块数、图片标记、类型、说明；服务返回 json {Status, Msg}
        /// </summary>
        public static UpModelResult Set_UpModelData(List<object> args)
        {
            object res = WebHelper.AssemblyGetUrl(GetServerData_Config.CYNENOR_UpModel_Url, "UpModelData", args.ToArray());
            if (res == null)
            {
                // A null Status marks "no reply", which is distinct from a false Status sent by
                // the service.
                return new UpModelResult { Status = null, Msg = "服务无返回" };
            }
            return JsonConvert.DeserializeObject<UpModelResult>(res.ToString());
        }
    }

    public class UpModelResult
    {
        public bool? Status { get; set; }
        public string Msg { get; set; }
    }
}
