/*
 * Plain data records. According_Model holds an id, file name, file path, image path and creation
 * time, and can copy itself. SelectModel adds query filters and paging counters on top of those
 * fields.
 */
using System;
using System.Windows;
using LorriVo;
using System.Windows.Threading;

namespace quarovia
{
    class According_Model : ICloneable
    {
        public int Id { get; set; }

        public string FileName { get; set; }

        public string FilePath { get; set; }

        public string ImgPath { get; set; }

        public DateTime CreateTime { get; set; }

        public According_Model Clone()
        {
            // Shallow copy: the members are strings, ints and a DateTime, so setting a property on
            // the copy leaves the original unchanged.
            return (According_Model)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }

    class SelectModel : According_Model
    {
        //查询用
        public string SelectName { get; set; }
        public long StartTime { get; set; }
        public long EndTime { get; set; }
        public int ShowCount = 9;
        public Boolean Orderby = true;


        public int NowPage = 0;
        //页码
        public int PageCount = 0;
        //总页数
        public int TotalCount = 0; //总个数
    }
}
