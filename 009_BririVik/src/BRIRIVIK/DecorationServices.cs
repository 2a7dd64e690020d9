/*
 * Two POST calls to the decoration site, each sending the serial code as "sf" and turning the JSON
 * answer into LorriVo models. Failures are caught and become an empty list or null.
 */
using BRIRIVIK.Helper;
using Cynenor_Common.Helper;
using LorriVo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BRIRIVIK
{
    /// <summary>
    /// 智能配饰方案（装修网站接口）：用户的方案，和一个方案里的商品
    /// </summary>
    public class DecorationServices
    {
        /// <summary>软件号 serialCode 的方案（请求失败时为空表）</summary>
        public static List<PlanInfo> GetPlan(string serialCode)
        {
            try
            {
                string json = WebHelper.HttpPost(WebSetting.DecorationWeb + "api/decoration/plans", new Dictionary<string, string> { { "sf", serialCode } });
                // A JSON "null" body deserializes to null, and ?? turns it into an empty list, so
                // callers can loop without a check.
                return JsonConvert.DeserializeObject<List<PlanInfo>>(json) ?? new List<PlanInfo>();
            }
            catch (Exception)
            {
                // Catches every exception, network and JSON errors alike.
                return new List<PlanInfo>();
            }
        }

        /// <summary>方案 planId 的商品（请求失败时为 null）</summary>
        public static ModelProductList GetPlanList(string serialCode, string planId)
        {
            try
            {
                string json = WebHelper.HttpPost(WebSetting.DecorationWeb + "api/decoration/planproducts", new Dictionary<string, string> { { "sf", serialCode }, { "planid", planId } });
                // Unlike GetPlan, a "null" body or a failure returns null here, so callers must
                // check for it.
                return JsonConvert.DeserializeObject<ModelProductList>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
