/*
 * Turns loosely typed search arguments into a works query for a single stored procedure. Paging
 * values are copied with 0 defaults. Filter keys are combined into one SQL WHERE text, and a sort
 * key becomes an ORDER BY expression; both are sent as parameters. List filters are skipped when
 * their value is "-1", and id lists pass through ToIdList so only integers reach the IN clauses.
 * The total count returns through a separate output dictionary and is appended as a final entity
 * in its RecordCount property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using BelriFen.FrameWork.DAService;
using BelriFen.FrameWork.Common;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 作品数据库操作类（由代码生成工具自动生成）
    /// </summary>
    public partial class ExD_WorksInfoDBO : DBO
    {
        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public ExD_WorksInfoDBO()
        {
        }

        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExD_WorksInfoDBO(DataAccess dac)
        {
            this.dac = dac;
        }
        /// <summary>
        /// 获取作品信息
        /// 调用实现存储过程实现复杂查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual List<ExWorksInfoEntity> GetD_WorksInfoCollectionAny(Dictionary<string, object> args)
        {

            ExWorksInfoEntity EntityInfo = new ExWorksInfoEntity();
            var pars = new Dictionary<string, object>();
            // uid and opuserid are required, and a missing key throws KeyNotFoundException.
            // Parameters go into a new dictionary, so unlike the other query classes this method
            // never modifies the caller's args.
            pars.Add("uid", args["uid"]);
            pars.Add("opuserid", args["opuserid"]);
            // A missing pageindex, pagesize or scount is sent as 0.
            if (args.ContainsKey("pageindex"))
            {
                pars.Add("pageindex", args["pageindex"]);
            }
            else
            {
                pars.Add("pageindex", 0);
            }
            if (args.ContainsKey("pagesize"))
            {
                pars.Add("pagesize", args["pagesize"]);
            }
            else
            {
                pars.Add("pagesize", 0);
            }
            if (args.ContainsKey("scount"))
            {
                pars.Add("scount", args["scount"]);
            }
            else
            {
                pars.Add("scount", 0);
            }

            // Every search excludes deleted rows first, starting the text with (IsDeleted=0 or
            // IsDeleted is null). Each filter that applies then appends its own and clause.
            var where = new StringBuilder();
            where.AppendFormat("({0}=0 or {0} is  null) ", "IsDeleted");
            if (args.ContainsKey("itypes"))
            {
                //行业类型
                var IndustryTypes = args["itypes"].ToString();
                // Example: itypes "2, x,5" passes through ToIdList and adds and IndustryType in
                // (2,5).
                if (IndustryTypes != "-1")
                {
                    where.AppendFormat(" and {0} in ({1})", "IndustryType", ToIdList(IndustryTypes));
                }
            }
            if (args.ContainsKey("areatypes"))
            {
                //面积类型
                string Areatypes = args["areatypes"].ToString();
                if (Areatypes != "-1")
                {
                    where.Append(" and (0=1");
                    // The 0=1 seed lets each chosen band begin with or. For example, "1,3" yields
                    // (0=1 or TotalArea<=200 or (TotalArea>500 and TotalArea<=1000)). Items are
                    // compared exactly, so "1, 2" matches 1 but not " 2". A list holding none of 1
                    // to 4 leaves (0=1), which matches no row.
                    var areatypes = Areatypes.Split(',');
                    if (areatypes.Contains("1"))
                    {
                        where.AppendFormat(" or {0}<=200", "TotalArea");
                    }
                    if (areatypes.Contains("2"))
                    {
                        where.AppendFormat(" or ({0}>200 and {0}<=500)", "TotalArea");
                    }
                    if (areatypes.Contains("3"))
                    {
                        where.AppendFormat(" or ({0}>500 and {0}<=1000)", "TotalArea");
                    }
                    if (areatypes.Contains("4"))
                    {
                        where.AppendFormat(" or {0}>1000", "TotalArea");
                    }
                    where.Append(")");
                }
            }
            if (args.ContainsKey("dstyles"))
            {
                // 设计风格
                string dstyles = args["dstyles"].ToString();
                if (dstyles != "-1")
                {
                    where.AppendFormat(" and {0} in ({1})", "DesignStyle", ToIdList(dstyles));
                }
            }
            if (args.ContainsKey("diquids"))
            {
                // 地区
                string diquids = args["diquids"].ToString();
                if (diquids != "-1")
                {
                    where.AppendFormat(" and {0} in ({1})", "DiquID", ToIdList(diquids));
                }
            }
            // Convert.ToInt32 throws FormatException on a non-numeric string. Any value other than
            // 1 adds no filter.
            if (args.ContainsKey("istuijian") && Convert.ToInt32(args["istuijian"]) == 1)
            {
                //是否推荐
                where.AppendFormat(" and isnull({0},0)=1", "IsRec");
            }
            if (args.ContainsKey("sdate"))
            {
                //上传时间
                int stime = Convert.ToInt32(args["sdate"]);
                // Values 1 and 2 compare days. Values 3 to 5 use DATEDIFF in months, which counts
                // month boundaries crossed rather than elapsed days. Any other number adds no date
                // filter.
                if (stime == 1)
                {
                    //一周内
                    where.AppendFormat(" and datediff(D,{0},getdate())<=7", "CreateTime");
                }
                else if (stime == 2)
                {
                    //半月内
                    where.AppendFormat(" and datediff(D,{0},getdate())<=15", "CreateTime");
                }
                else if (stime == 3)
                {
                    //一月内
                    where.AppendFormat(" and datediff(MM,{0},getdate())<=1", "CreateTime");
                }
                else if (stime == 4)
                {
                    //三月内
                    where.AppendFormat(" and datediff(MM,{0},getdate())<=3", "CreateTime");
                }
                else if (stime == 5)
                {
                    //半年内
                    where.AppendFormat(" and datediff(MM,{0},getdate())<=6", "CreateTime");
                }
            }
            if (args.ContainsKey("skey"))
            {
                // 搜索
                string skey = args["skey"].ToString();
                // Single quotes are doubled so the key stays inside the LIKE string literal. For
                // example, it's becomes like '%it''s%'. An empty key adds nothing.
                if (!string.IsNullOrEmpty(skey))
                {
                    where.AppendFormat(" and {0} like '%{1}%'", "ProjectName", skey.Replace("'", "''"));
                }
            }
            // The whole filter travels to the procedure as one text parameter, so the column names
            // used here must match that procedure's tables.
            pars.Add("where", where.ToString());
            if (args.ContainsKey("order"))
            {
                // 排序
                int order = Convert.ToInt32(args["order"]);
                // 1, 2 and 3 sort by collections, views and comments respectively. Any other
                // number, or no order key at all, sorts newest first.
                if (order == 1)
                {
                    pars.Add("order", "CollectCount desc");
                }
                else if (order == 2)
                {
                    pars.Add("order", "ViewCount desc");
                }
                else if (order == 3)
                {
                    pars.Add("order", "CommentCount desc");
                }
                else
                {
                    pars.Add("order", "CreateTime desc");
                }
            }
            else
            {
                pars.Add("order", "CreateTime desc");
            }
            var sumpars = new Dictionary<string, object>();
            // Output counts are seeded at 0 and read back after the call. Here the total goes into
            // the trailer's RecordCount property rather than into Remark as in the other query
            // classes.
            sumpars.Add("RecordCount", 0);
            sumpars.Add("PageCount", 0);
            var List = base.GetAllBySP("GetD_WorksInfoCollectionAny", EntityInfo, pars, ref sumpars) as List<ExWorksInfoEntity>;
            List.Add(new ExWorksInfoEntity() { RecordCount = Convert.ToInt32(sumpars["RecordCount"]) });
            return List;
        }

        /// <summary>
        /// 只保留逗号分隔列表中的整数编号
        /// </summary>
        private static string ToIdList(string ids)
        {
            var parts = new List<string>();
            foreach (var s in ids.Split(','))
            {
                int v;
                // Trim lets spaces around items through, and the parsed value is re-printed, so
                // "007" becomes "7" and nothing but digits and a sign reaches the SQL.
                if (int.TryParse(s.Trim(), out v))
                {
                    parts.Add(v.ToString());
                }
            }
            // If no item parses, NULL is returned, and IN (NULL) matches no row. So a list made
            // only of non-numbers filters out every work instead of being ignored.
            return parts.Count > 0 ? string.Join(",", parts) : "NULL";
        }
    }
}
