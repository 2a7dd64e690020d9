using System.Collections.Generic;

namespace LorriVo.ShareModel
{
    /// <summary>
    /// 云分享的筛选条件
    /// </summary>
    public class FilterModel
    {
        /// <summary>风格</summary>
        public List<string> Styles { get; set; }
        /// <summary>类型（户型/柜体类别）</summary>
        public List<string> Types { get; set; }
    }
}
