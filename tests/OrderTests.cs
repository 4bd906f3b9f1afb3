/*
 * Tests for the order, evaluation and refund services, using rows inserted through
 * DatabaseTest.Put. Order creation times are minute offsets from Now, so newest-first results
 * follow minutesAgo. OrderIdOf reads back the database-generated OrderID, which later rows or
 * calls need. Paged queries are expected to end with a count row holding the total as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelriFen.FrameWork.Common;
using BelriFen.Obrenix.BusinessEntity;
using BelriFen.Obrenix.BusinessImplement;
using Xunit;

namespace Obrenix.BusinessImplement.Tests
{
    public class OrderTests : DatabaseTest
    {
        private static readonly DateTime Now = DateTime.Now;

        /// <summary>
        /// ProjectName is "P" + orderNo, so joined project names can be checked.
        /// </summary>
        private static void Order(int minutesAgo, string orderNo, int uid, int state = 0)
        {
            Put("D_OrderInfo", new { OrderNo = orderNo, Uid = uid, State = state, ProjectName = "P" + orderNo, CreateTime = Now.AddMinutes(-minutesAgo) });
        }

        /// <summary>
        /// Put returns no key, so the generated OrderID is queried by OrderNo. Single throws if the
        /// number is not unique.
        /// </summary>
        private static int OrderIdOf(string orderNo)
        {
            return new ExCommonService().ExecuteSelect<ExD_OrderInfoEntity>(new SearchEntity
            {
                Query = "SELECT OrderID FROM D_OrderInfo WHERE OrderNo = @OrderNo",
                Parameters = { { "OrderNo", orderNo } },
            }).Datas.Single().OrderID;
        }

        [Fact]
        public void Orders_by_OrderNo_are_paged_newest_first_with_the_total_last()
        {
            Order(3, "X-1", 1);
            Order(1, "X-2", 1);
            Order(2, "X-3", 2);
            Order(0, "Y-1", 1);
            var args = Paging(1, 2);
            // "X-" matches X-1, X-2 and X-3 but not Y-1. Newest first gives X-2 (1 min), X-3 (2),
            // X-1 (3), and page 1 is X-2, X-3.
            args["OrderNo"] = "X-";

            var list = new ExD_OrderInfoService().GetD_OrderInfoAny(args);

            Assert.Equal(new[] { "X-2", "X-3", null }, list.Select(o => o.OrderNo));
            Assert.Equal("3", list.Last().Remark);
        }

        [Fact]
        public void Orders_are_paged_newest_first_by_Uid_and_State()
        {
            Order(4, "A", 1);
            Order(3, "B", 1);
            Order(2, "C", 1, state: 1);
            Order(1, "D", 1);
            Order(0, "E", 2);
            var args = Paging(2, 2);
            args["Uid"] = 1;
            // Uid 1 with State 0 matches D (1 min), B (3) and A (4); C fails on State and E on
            // Uid. Page 2 of size 2 is A.
            args["State"] = 0;

            var list = new ExD_OrderInfoService().GetD_OrderInfoAny(args);

            Assert.Equal(new[] { "A", null }, list.Select(o => o.OrderNo));
            Assert.Equal("3", list.Last().Remark);
        }

        [Fact]
        public void Home_index_has_the_ten_newest_orders_and_no_count_row()
        {
            for (int i = 0; i < 11; i++)
                Order(i, "H" + i, 1);
            Order(20, "other", 2);

            // Only Uid with no paging keys: the ten newest of the eleven H orders, H0 to H9, come
            // back and no count row follows.
            var list = new ExD_OrderInfoService().GetD_OrderInfoAny(new Dictionary<string, object> { { "Uid", 1 } });

            Assert.Equal(Enumerable.Range(0, 10).Select(i => "H" + i), list.Select(o => o.OrderNo));
        }

        [Fact]
        public void GetExD_OrderInfoByEntity_fills_the_entity_with_that_order()
        {
            Order(1, "F-1", 1);
            Order(0, "F-2", 5, state: 2);
            // Only OrderID is set; the service fills the other fields of this object in place. F-1
            // shows that the right row is picked.
            var item = new ExD_OrderInfoEntity { OrderID = OrderIdOf("F-2") };

            new ExD_OrderInfoService().GetExD_OrderInfoByEntity(item);

            Assert.Equal("F-2", item.OrderNo);
            Assert.Equal("PF-2", item.ProjectName);
            Assert.Equal(5, item.Uid);
            Assert.Equal(2, item.State);
        }

        [Fact]
        public void Evaluations_of_an_order_are_paged_newest_first_with_the_total_in_count()
        {
            for (int i = 0; i < 3; i++)
                Put("D_OrderEvaluation", new { OrderID = 1, Score = i, CreateTime = Now.AddMinutes(-i) });
            Put("D_OrderEvaluation", new { OrderID = 2, Score = 9, CreateTime = Now });
            var args = Paging(1, 2);
            args["OrderID"] = 1;

            var list = new ExD_OrderEvaluationService().GetD_OrderEvaluationAny(args);

            // Scores 0 and 1 are the two newest; the trailing 0 is the count row's default Score,
            // and its total is in the lowercase count field.
            Assert.Equal(new[] { 0, 1, 0 }, list.Select(e => e.Score));
            Assert.Equal("3", list.Last().count);
        }

        [Fact]
        public void Refund_details_bring_the_orders_number_and_project()
        {
            Order(0, "R-1", 1);
            Order(0, "R-2", 1);
            Put("D_RefundApply", new { OrderID = OrderIdOf("R-1"), Reason = "first" });
            Put("D_RefundApply", new { OrderID = OrderIdOf("R-2"), Reason = "second" });
            // Reads the generated RefundID of the "second" refund.
            var refundId = new ExCommonService().ExecuteSelect<ExD_RefundApplyEntity>(new SearchEntity { Query = "SELECT RefundID FROM D_RefundApply WHERE Reason = 'second'" }).Datas.Single().RefundID;

            var list = new ExD_RefundApplyService().GetD_RefundApplyCollectionAny(new Dictionary<string, object> { { "Details", refundId } });

            // Two items come back: the refund joined with order R-2, then an item whose Remark is
            // null.
            Assert.Equal(2, list.Count);
            Assert.Equal(new[] { "second", "R-2", "PR-2" }, new[] { list[0].Reason, list[0].OrderNo, list[0].ProjectName });
            Assert.Null(list[1].Remark);
        }

        [Fact]
        public void Refunds_are_paged_newest_first_by_State_with_their_orders()
        {
            Order(0, "Q-1", 1);
            var orderId = OrderIdOf("Q-1");
            for (int i = 0; i < 3; i++)
                Put("D_RefundApply", new { OrderID = orderId, Reason = "r" + i, State = 1, CreateTime = Now.AddMinutes(-i) });
            Put("D_RefundApply", new { OrderID = orderId, Reason = "open", State = 0, CreateTime = Now });
            var args = Paging(2, 2);
            args["State"] = 1;

            var list = new ExD_RefundApplyService().GetD_RefundApplyCollectionAny(args);

            // State 1 matches r0, r1, r2, newest first; "open" is left out. Page 2 of size 2 is
            // r2.
            Assert.Equal(new[] { "r2", null }, list.Select(r => r.Reason));
            // The refund carries its order's number through a join.
            Assert.Equal("Q-1", list[0].OrderNo);
            Assert.Equal("3", list.Last().Remark);
        }

        [Fact]
        public void A_paged_call_without_RecordCount_and_PageCount_is_a_CommonException()
        {
            var args = new Dictionary<string, object> { { "PageIndex", 1 }, { "PageSize", 10 } };

            // The same missing paging keys that fail for payouts and ads also fail here.
            Assert.Throws<CommonException>(() => new ExD_OrderInfoService().GetD_OrderInfoAny(args));
        }
    }
}
