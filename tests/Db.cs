/*
 * Base class for the database tests. Its constructor deletes every row from each listed table, and
 * xUnit creates a new instance per test, so each test starts from empty tables. Put and Paging are
 * shared helpers for inserting rows and building paging arguments. Parallel tests are turned off
 * because all of them share one database that each constructor clears.
 */
using System.Collections.Generic;
using System.Linq;
using BelriFen.Obrenix.BusinessEntity;
using BelriFen.Obrenix.BusinessImplement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obrenix.BusinessImplement.Tests
{
    /// <summary>Empties the tables before each test; rows go in through ExCommonService.Execute.</summary>
    public abstract class DatabaseTest
    {
        /// <summary>
        /// A table that a test writes to must be listed here, or its rows carry over into later
        /// tests.
        /// </summary>
        private static readonly string[] Tables =
        {
            "A_AdsInfo", "E_CustomerInfo", "E_AttentionInfo", "D_OrderInfo", "D_OrderEvaluation",
            "D_RefundApply", "D_WorksInfo", "D_ProjectComment", "F_FundChangeInfo", "F_PayOutList",
        };

        protected DatabaseTest()
        {
            // One Execute call runs one DELETE per table.
            new ExCommonService().Execute(new DbExecuteEntity { Statements = Tables.Select(t => "DELETE FROM " + t).ToList() });
        }

        /// <summary>Inserts one row whose columns and values are the properties of row.</summary>
        protected static void Put(string table, object row)
        {
            // Property names become both the column names and the parameter names; values are
            // passed as @Name parameters, not spliced into the SQL.
            var values = row.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(row));
            var sql = "INSERT INTO " + table + " (" + string.Join(", ", values.Keys) + ") VALUES ("
                + string.Join(", ", values.Keys.Select(k => "@" + k)) + ")";
            // The collection initializer adds sql to the Statements list the entity already holds.
            new ExCommonService().Execute(new DbExecuteEntity { Statements = { sql }, Parameters = values });
        }

        protected static Dictionary<string, object> Paging(int pageIndex, int pageSize)
        {
            // RecordCount and PageCount are given as 0; the tests show paged calls without them
            // throwing CommonException.
            return new Dictionary<string, object> { { "PageIndex", pageIndex }, { "PageSize", pageSize }, { "RecordCount", 0 }, { "PageCount", 0 } };
        }
    }
}
