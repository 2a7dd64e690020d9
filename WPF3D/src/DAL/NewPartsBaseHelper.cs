using System.Collections.Generic;
using System.Data;
using Cynenor_Common.Helper;
using LorriVo.MotorFurnitureModel;

namespace WPF3D.DAL
{
    /// <summary>
    /// 产品库（程序目录 db\ 下的 Access 库）的查询
    /// </summary>
    public class NewPartsBaseHelper
    {
        /// <summary>产品库文件（相对程序目录）</summary>
        public static string ProductDB = "\\db\\PRODUCT.cdb";
        /// <summary>产品库密码</summary>
        public static string ProductDBPassword = "DB_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// db\dbName 中整张表
        /// </summary>
        public static DataTable GetCupboardData(string dbName, string tableName)
        {
            return GetCupboardData_sql(dbName, "select * from " + tableName);
        }

        /// <summary>
        /// 在 db\dbName（无密码的配件库：peijian.mdb、cupboard.mdb ...）上执行查询
        /// </summary>
        public static DataTable GetCupboardData_sql(string dbName, string sql)
        {
            return AccessHelper.SelectDataTable(sql, "\\db\\" + dbName, "");
        }

        /// <summary>
        /// 产品库 PRODUCT.cdb 中整张表
        /// </summary>
        public static DataTable Select_PRODUCTDB(string tableName)
        {
            return AccessHelper.SelectDataTable("select * from " + tableName, ProductDB, ProductDBPassword);
        }

        /// <summary>
        /// 产品库的分类树（TablePartsType 表：id, pid, tname）：pid 为 "0" 的一级分类，各带其子分类
        /// </summary>
        public static List<TablePartsType> GetTablePartsTypeTree_Zenroro()
        {
            DataTable data = Select_PRODUCTDB("TablePartsType");
            List<TablePartsType> all = new List<TablePartsType>();
            foreach (DataRow row in data.Rows)
            {
                all.Add(new TablePartsType()
                {
                    id = row["id"].ToString(),
                    pid = row["pid"].ToString(),
                    tname = row["tname"].ToString(),
                });
            }
            List<TablePartsType> roots = new List<TablePartsType>();
            foreach (TablePartsType item in all)
            {
                if (item.pid == "0")
                {
                    roots.Add(item);
                }
                else
                {
                    TablePartsType parent = all.Find(m => m.id == item.pid);
                    if (parent != null)
                    {
                        parent.ChildList.Add(item);
                    }
                }
            }
            return roots;
        }

        // 006 quarovia's product-library panel and material import: the parts (TableParts: id, PSTypeID, PartsName,
        // PartsNumber) and the type tree under any root.

        private static List<LorriVo._3DModel.PartsClass> ToParts(DataTable data)
        {
            List<LorriVo._3DModel.PartsClass> list = new List<LorriVo._3DModel.PartsClass>();
            foreach (DataRow row in data.Rows)
            {
                list.Add(new LorriVo._3DModel.PartsClass()
                {
                    PartsID = row["id"].ToString(),
                    Name = row["PartsName"].ToString(),
                    PartsNumber = row["PartsNumber"].ToString(),
                });
            }
            return list;
        }

        /// <summary>产品库的全部商品</summary>
        public static List<LorriVo._3DModel.PartsClass> SearchTableParts()
        {
            return ToParts(Select_PRODUCTDB("TableParts"));
        }

        /// <summary>分类 psTypeId 下的商品</summary>
        public static List<LorriVo._3DModel.PartsClass> SelectTablePartsByPSTypeID(string psTypeId)
        {
            return ToParts(AccessHelper.SelectDataTable("select * from TableParts where PSTypeID = ?", ProductDB, ProductDBPassword,
                new System.Data.OleDb.OleDbParameter("PSTypeID", psTypeId)));
        }

        /// <summary>
        /// 产品库分类树：父分类为 pid 的分类，各带其子分类；tname 不为空时只取名称含 tname 的一级分类。
        /// 其余参数（编号、客户、私有、只显示）产品库分类表没有对应的列，不参与查询。
        /// </summary>
        public static List<TablePartsType> GetTablePartsTypeTree(string pid, string tname, string pno, string client, bool isPrivate, bool onlyShow)
        {
            DataTable data = Select_PRODUCTDB("TablePartsType");
            List<TablePartsType> all = new List<TablePartsType>();
            foreach (DataRow row in data.Rows)
            {
                all.Add(new TablePartsType() { id = row["id"].ToString(), pid = row["pid"].ToString(), tname = row["tname"].ToString() });
            }
            foreach (TablePartsType item in all)
            {
                item.ChildList = all.FindAll(m => m.pid == item.id);
            }
            return all.FindAll(m => m.pid == pid && (string.IsNullOrEmpty(tname) || m.tname.Contains(tname)));
        }
    }
}
