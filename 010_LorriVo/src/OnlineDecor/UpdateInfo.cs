/*
 * Holds the shapes of update-log and notice data, where UpdatePic groups one title, a list of ad
 * images with their target links, and a list of news items.
 */
using System.Collections.Generic;

namespace LorriVo.OnlineDecor
{
    /// <summary>
    /// 更新日志条目
    /// </summary>
    public class UpdateInfoClass
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// 公告：标题、广告图片和新闻链接
    /// </summary>
    public class UpdatePic
    {
        public TitleModel titleModel { get; set; }
        /// <summary>
        /// Both lists start null, so readers must check them before enumerating.
        /// </summary>
        public List<Advertisement> AdvertisementList { get; set; }
        public List<NewsStarted> NewsStartedList { get; set; }
    }

    public class TitleModel
    {
        public string Name { get; set; }
    }

    public class Advertisement
    {
        public string ImgPath { get; set; }
        public string TargetUrl { get; set; }
    }

    public class NewsStarted
    {
        public string Name { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// UpdateTime is kept as text and is not parsed into a date.
        /// </summary>
        public string UpdateTime { get; set; }
    }
}
