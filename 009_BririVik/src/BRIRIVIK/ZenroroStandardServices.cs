/*
 * Reads the local standard-module library from an Access database through AccessHelper and returns
 * LorriVo models. SelectTableType lists types, either all of them or those under one parent.
 * SelectTableCompose lists the modules of one type. Both pass the path through DbPath, and each
 * filtered query uses one OleDb "?" parameter.
 */
using Cynenor_Common.Helper;
using LorriVo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace BRIRIVIK
{
    /// <summary>
    /// 本地标准模块库（程序目录下的 standard.mdb：TableType 类型表 ID, ParentID, Name；TableCompose 模块表 ID, TypeID,
    /// Name, Number, ImgPath, FilePath, MD5Code）
    /// </summary>
    public class ZenroroStandardServices
    {
        private static string DbPath(string dbPath)
        {
            // "standard.mdb" becomes "\standard.mdb"; a path that already starts with "\" is left
            // unchanged.
            return dbPath.StartsWith("\\") ? dbPath : "\\" + dbPath;
        }

        /// <summary>全部类型（parentId 小于 0 时不限父类型）</summary>
        public static List<TableType> SelectTableType(string dbPath, int parentId)
        {
            List<TableType> list = new List<TableType>();
            // parentId -1 returns every row; 0 or more filters on ParentID, with the value sent as
            // a string.
            DataTable data = parentId < 0
                ? AccessHelper.SelectDataTable("select * from TableType", DbPath(dbPath), "")
                : AccessHelper.SelectDataTable("select * from TableType where ParentID = ?", DbPath(dbPath), "", new OleDbParameter("ParentID", parentId.ToString()));
            foreach (DataRow row in data.Rows)
            {
                list.Add(new TableType()
                {
                    ID = row["ID"].ToString(),
                    ParentID = row["ParentID"].ToString(),
                    Name = row["Name"].ToString(),
                    softtype = LorriVo.Enums.E_SoftWareType.Standard
                });
            }
            return list;
        }

        /// <summary>类型 typeId 下的模块（top 小于 0 时全部）</summary>
        public static List<TableCompose> SelectTableCompose(string typeId, string dbPath, int top)
        {
            List<TableCompose> list = new List<TableCompose>();
            // Fetches every matching row; top is applied only while copying.
            DataTable data = AccessHelper.SelectDataTable("select * from TableCompose where TypeID = ?", DbPath(dbPath), "", new OleDbParameter("TypeID", typeId));
            foreach (DataRow row in data.Rows)
            {
                // top 0 returns an empty list and top 3 stops after three rows; a negative top
                // keeps all rows.
                if (top >= 0 && list.Count >= top)
                    break;
                list.Add(new TableCompose()
                {
                    ID = row["ID"].ToString(),
                    Name = row["Name"].ToString(),
                    Number = row["Number"].ToString(),
                    ImgPath = row["ImgPath"].ToString(),
                    FilePath = row["FilePath"].ToString(),
                    MD5Code = row.Table.Columns.Contains("MD5Code") ? row["MD5Code"].ToString() : ""
                });
            }
            return list;
        }
    }
}
