/*
 * Checks the common execution service against the configured database. Statement batches run in
 * order and their affected-row counts are summed. Query columns map onto entity properties,
 * including NULLs. Several queries fill a result's List properties in declared order. Work inside
 * an uncompleted caller scope is rolled back, and a failing statement reaches the caller as a
 * CommonException.
 */
using System;
using System.Collections.Generic;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Common.CommonDeclare;
using BelriFen.FrameWork.DAService;
using BelriFen.Obrenix.BusinessEntity;
using BelriFen.Obrenix.BusinessEntity.ExAdvertisingSystem;
using BelriFen.Obrenix.BusinessImplement;
using Xunit;

namespace Obrenix.BusinessImplement.Tests
{
    public class CommonServiceTests : DatabaseTest
    {
        /// <summary>
        /// Orders is declared before Ads, so the first statement's rows go to Orders and the
        /// second's to Ads.
        /// </summary>
        public class OrdersAndAds
        {
            public List<ExD_OrderInfoEntity> Orders { get; set; }
            public List<ExA_AdsInfoEntity> Ads { get; set; }
        }

        /// <summary>
        /// Selects only three columns, so the other properties of each mapped entity keep their
        /// defaults.
        /// </summary>
        private static SearchEntity OrdersOf(int uid)
        {
            return new SearchEntity
            {
                Query = "SELECT OrderNo, Fee, PaymentTime FROM D_OrderInfo WHERE Uid = @Uid ORDER BY OrderNo",
                Parameters = { { "Uid", uid } },
            };
        }

        [Fact]
        public void Execute_runs_the_statements_in_order_and_counts_the_rows_affected()
        {
            var result = new ExCommonService().Execute(new DbExecuteEntity
            {
                Statements =
                {
                    "INSERT INTO D_OrderInfo (OrderNo, Uid, Fee) VALUES (@No, @Uid, 10), (@No2, @Uid, 20)",
                    "UPDATE D_OrderInfo SET Fee = Fee + 1 WHERE OrderNo = @No",
                },
                Parameters = { { "No", "A1" }, { "No2", "A2" }, { "Uid", 7 } },
            });

            // RecordCount sums the ExecuteNonQuery results: 2 inserted plus 1 updated gives 3.
            Assert.Equal(3, result.RecordCount);
            var orders = new ExCommonService().ExecuteSelect<ExD_OrderInfoEntity>(OrdersOf(7)).Datas;
            // A1 went from 10 to 11, which shows the UPDATE ran after the INSERT, while A2 stays
            // at 20.
            Assert.Equal(new[] { 11m, 20m }, orders.ConvertAll(o => o.Fee));
        }

        [Fact]
        public void ExecuteSelect_maps_the_matching_rows_onto_T()
        {
            Put("D_OrderInfo", new { OrderNo = "B2", Uid = 1, PaymentTime = new DateTime(2024, 5, 6) });
            Put("D_OrderInfo", new { OrderNo = "B1", Uid = 1 });
            Put("D_OrderInfo", new { OrderNo = "C1", Uid = 2 });

            var result = new ExCommonService().ExecuteSelect<ExD_OrderInfoEntity>(OrdersOf(1));

            Assert.Equal(2, result.RecordCount);
            // Rows come back in the query's OrderNo order rather than insertion order, and the Uid
            // 2 row is filtered out.
            Assert.Equal(new[] { "B1", "B2" }, result.Datas.ConvertAll(o => o.OrderNo));
            // The row mapper skips NULL columns, so B1's nullable PaymentTime stays null.
            Assert.Null(result.Datas[0].PaymentTime);
            Assert.Equal(new DateTime(2024, 5, 6), result.Datas[1].PaymentTime);
        }

        [Fact]
        public void ExecuteMultipleSelect_fills_the_lists_in_declared_order()
        {
            Put("D_OrderInfo", new { OrderNo = "O1", Uid = 3 });
            Put("A_AdsInfo", new { Title = "first", Sort = 1 });
            Put("A_AdsInfo", new { Title = "second", Sort = 2 });

            var result = new ExCommonService().ExecuteMultipleSelect<OrdersAndAds>(new DbExecuteEntity
            {
                Statements = { "SELECT * FROM D_OrderInfo WHERE Uid = @Uid", "SELECT * FROM A_AdsInfo ORDER BY Sort" },
                Parameters = { { "Uid", 3 } },
            });

            // Orders holds only the Uid 3 row, and Ads keeps the Sort order of the second
            // statement.
            Assert.Equal("O1", Assert.Single(result.Orders).OrderNo);
            Assert.Equal(new[] { "first", "second" }, result.Ads.ConvertAll(a => a.Title));
        }

        [Fact]
        public void Execute_inside_a_callers_scope_that_is_not_completed_leaves_nothing()
        {
            var dac = new DataAccess();
            // Opening the scope sets dac.Scope, so both services built on this dac share its
            // connection and transaction, and the SELECT sees the uncommitted insert.
            using (new CommonScope(dac))
            {
                new ExCommonService(dac).Execute(new DbExecuteEntity { Statements = { "INSERT INTO D_OrderInfo (OrderNo, Uid) VALUES ('S1', 1)" } });
                Assert.Single(new ExCommonService(dac).ExecuteSelect<ExD_OrderInfoEntity>(OrdersOf(1)).Datas);
            }

            // Complete was never called, so Dispose rolled back and cleared dac.Scope. A service
            // on a fresh DataAccess then finds no row.
            Assert.Null(dac.Scope);
            Assert.Empty(new ExCommonService().ExecuteSelect<ExD_OrderInfoEntity>(OrdersOf(1)).Datas);
        }

        [Fact]
        public void A_bad_statement_reaches_the_caller_as_an_Error()
        {
            // The missing table makes the command fail. The test expects that failure wrapped as a
            // CommonException at Error level, with the original exception kept as InnerException.
            var ex = Assert.Throws<CommonException>(() => new ExCommonService().Execute(new DbExecuteEntity { Statements = { "INSERT INTO NoSuchTable VALUES (1)" } }));

            Assert.Equal(EnumExceptionLevel.Error, ex.Level);
            Assert.NotNull(ex.InnerException);
        }
    }
}
