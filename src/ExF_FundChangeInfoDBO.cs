/*
 * Queries the fund change ledger with one of three stored procedures, chosen by the keys in args.
 * CID selects the detail procedure and returns its rows unchanged. WaterAccounts selects the paged
 * procedure and appends a trailer whose Remark holds the total. Any other call runs the general
 * procedure with extra FullSum and GrossCharge outputs and puts the total in the trailer's
 * CountData instead. Both paged branches first move RecordCount and PageCount out of args into the
 * output dictionary.
 */
using System.Collections.Generic;

using BelriFen.FrameWork.DAService;
using BelriFen.FrameWork.Common;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 资金管理变动台账表数据库操作类（由代码生成工具自动生成）
    /// </summary>
    public partial class ExF_FundChangeInfoDBO : DBO
    {
        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public ExF_FundChangeInfoDBO()
        {
        }

        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExF_FundChangeInfoDBO(DataAccess dac)
        {
            this.dac = dac;
        }

        #region "资金管理变动台账表表操作区域"

        /// <summary>
        /// 获取资金管理变动台账表信息
        /// 调用实现存储过程实现复杂查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public List<ExF_FundChangeInfoEntity> GetF_FundChangeInfoCollectionAny(Dictionary<string, object> args)
        {
            //定义实体
            ExF_FundChangeInfoEntity EntityInfo = new ExF_FundChangeInfoEntity();
            Dictionary<string, object> pageInfo = new Dictionary<string, object>();
            //存储过程名称
            string sprocName = string.Empty;
            // CID is tested first, so args holding both CID and WaterAccounts take the detail
            // path. That path needs no count keys and gets no trailer.
            if (args.ContainsKey("CID"))
            {
                sprocName = "GetAccountMageDetailed";

                List<ExF_FundChangeInfoEntity> list = base.GetAllBySP(sprocName, EntityInfo, args, ref pageInfo) as List<ExF_FundChangeInfoEntity>;
                return list;
            }
            else if (args.ContainsKey("WaterAccounts"))
            {
                sprocName = "GetF_FundChangeInfoCollectionForPaging";
                pageInfo.Add("RecordCount", args["RecordCount"]);
                pageInfo.Add("PageCount", args["PageCount"]);
                // WaterAccounts only selects this branch and is removed along with the count keys,
                // so none of the three reach the procedure as inputs. The caller's dictionary
                // loses all three.
                args.Remove("WaterAccounts");
                args.Remove("RecordCount");
                args.Remove("PageCount");
                List<ExF_FundChangeInfoEntity> List = base.GetAllBySP(sprocName, EntityInfo, args, ref pageInfo) as List<ExF_FundChangeInfoEntity>;
                ExF_FundChangeInfoEntity SumInfo = new ExF_FundChangeInfoEntity();
                SumInfo.Remark = pageInfo["RecordCount"].ToString();
                List.Add(SumInfo);
                return List;
            }
            else
            {
                sprocName = "GetF_FundChangeInfoCollectionAny";
                pageInfo.Add("RecordCount", args["RecordCount"]);
                pageInfo.Add("PageCount", args["PageCount"]);
                // FullSum and GrossCharge are seeded at 0 as extra outputs, but this method reads
                // only RecordCount back.
                pageInfo.Add("FullSum", 0);
                pageInfo.Add("GrossCharge", 0);
                args.Remove("RecordCount");
                args.Remove("PageCount");
                List<ExF_FundChangeInfoEntity> List = base.GetAllBySP(sprocName, EntityInfo, args, ref pageInfo) as List<ExF_FundChangeInfoEntity>;
                ExF_FundChangeInfoEntity SumInfo = new ExF_FundChangeInfoEntity();
                // This branch stores the total in CountData rather than Remark, so a caller
                // reading the trailer must use the field that matches the branch its keys
                // selected.
                SumInfo.CountData = pageInfo["RecordCount"].ToString();
                List.Add(SumInfo);
                return List;
            }
        }

        #endregion "资金管理变动台账表表操作区域结束"
    }
}
