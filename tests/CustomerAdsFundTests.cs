/*
 * Tests for the list queries of the ads, customer, fund-change and payout services, run against
 * tables that DatabaseTest empties before each test. Each test inserts rows with Put, builds an
 * argument dictionary (usually from Paging), calls one service method and checks the returned
 * list. A paged query is expected to return the page's rows and then one more item whose checked
 * fields are null. That item holds the total of matching rows as a string, in Remark or CountData.
 * Creation times are minute offsets from the shared Now, so the newest-first order depends only on
 * minutesAgo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.Common.CommonDeclare;
using BelriFen.Obrenix.BusinessImplement;
using BelriFen.Obrenix.BusinessImplement.ExAdvertisingSystem;
using BelriFen.Obrenix.BusinessImplement.ExCustomerSystem;
using Xunit;

namespace Obrenix.BusinessImplement.Tests
{
    public class CustomerAdsFundTests : DatabaseTest
    {
        /// <summary>
        /// Read once per class, so all rows in a test share one reference time and their order
        /// comes only from the minute offsets.
        /// </summary>
        private static readonly DateTime Now = DateTime.Now;

        /// <summary>
        /// The user name is "u" + id, so tests can identify customers by UserName.
        /// </summary>
        private static void Customer(int id, int minutesAgo, decimal balance)
        {
            Put("E_CustomerInfo", new { CustomerID = id, UserName = "u" + id, Balance = balance, CreateTime = Now.AddMinutes(-minutesAgo) });
        }

        /// <summary>
        /// FMSum is always 10; tests tell rows apart by the FMPurpose string.
        /// </summary>
        private static void FundChange(int uid, int fmType, string purpose, int minutesAgo)
        {
            Put("F_FundChangeInfo", new { Uid = uid, FMType = fmType, FMPurpose = purpose, FMSum = 10, CreateTime = Now.AddMinutes(-minutesAgo) });
        }

        [Fact]
        public void Ads_are_paged_in_Sort_order_with_the_total_last()
        {
            Put("A_AdsInfo", new { Title = "second", Sort = 2 });
            Put("A_AdsInfo", new { Title = "first", Sort = 1 });
            Put("A_AdsInfo", new { Title = "third", Sort = 3 });

            // Page 1 of size 2: Sort ascending gives first and second, and third stays off the
            // page.
            var list = new ExA_AdsInfoService().GetA_AdsInfoCollectionAny(Paging(1, 2));

            // The third item is the count row, so its Title is null.
            Assert.Equal(new[] { "first", "second", null }, list.Select(a => a.Title));
            // The total counts all three ads, not just the two on the page.
            Assert.Equal("3", list.Last().Remark);
        }

        [Fact]
        public void Member_list_is_paged_newest_first_and_account_list_by_Balance()
        {
            Customer(1, 2, 50);
            Customer(2, 1, 10);
            Customer(3, 3, 90);
            var members = Paging(1, 2);
            // The MemberList key switches to newest first by CreateTime: u2 (1 min ago), u1 (2),
            // u3 (3).
            members["MemberList"] = true;

            var memberList = new ExE_CustomerInfoService().GetE_CustomerInfoCollectionAny(members);
            // Without MemberList the order is by Balance descending: u3 (90), u1 (50), u2 (10).
            // Page 2 of size 2 therefore holds only u2.
            var accounts = new ExE_CustomerInfoService().GetE_CustomerInfoCollectionAny(Paging(2, 2));

            Assert.Equal(new[] { "u2", "u1", null }, memberList.Select(c => c.UserName));
            Assert.Equal("3", memberList.Last().Remark);
            Assert.Equal(new[] { "u2", null }, accounts.Select(c => c.UserName));
            Assert.Equal(10m, accounts[0].Balance);
            Assert.Equal("3", accounts.Last().Remark);
        }

        [Fact]
        public void NoAttention_leaves_out_the_user_and_whom_the_user_follows()
        {
            for (int id = 1; id <= 4; id++)
                Customer(id, 0, 0);
            // User 1 follows 2. The follow of 3 belongs to user 9 and must not exclude 3.
            Put("E_AttentionInfo", new { Uid = 1, AttentionUid = 2 });
            Put("E_AttentionInfo", new { Uid = 9, AttentionUid = 3 });

            var list = new ExE_CustomerInfoService().GetE_CustomerInfo_NoAttention(new Dictionary<string, object> { { "Uid", 1 } });

            // 1 is dropped as the user itself and 2 as followed by user 1, which leaves 3 and 4.
            Assert.Equal(new[] { 3, 4 }, list.Select(c => c.CustomerID));
        }

        [Fact]
        public void Fund_changes_of_a_customer_come_newest_first_without_a_count_row()
        {
            FundChange(1, 0, "old", 2);
            FundChange(1, 0, "new", 1);
            FundChange(2, 0, "other", 0);

            // With only CID and no paging keys, no count row is appended, so exactly the two rows
            // of uid 1 come back.
            var list = new ExF_FundChangeInfoService().GetF_FundChangeInfoCollectionAny(new Dictionary<string, object> { { "CID", 1 } });

            Assert.Equal(new[] { "new", "old" }, list.Select(f => f.FMPurpose));
        }

        [Fact]
        public void Running_account_is_paged_newest_first_with_the_total_in_Remark()
        {
            FundChange(1, 0, "a", 3);
            FundChange(1, 1, "b", 2);
            FundChange(1, 0, "c", 1);
            FundChange(2, 0, "other", 0);
            var args = Paging(1, 2);
            // WaterAccounts gives the running account of Uid 1 across all FMTypes: c (1 min), b
            // (2), a (3). Page 1 is c, b.
            args["WaterAccounts"] = 1;
            args["Uid"] = 1;

            var list = new ExF_FundChangeInfoService().GetF_FundChangeInfoCollectionAny(args);

            Assert.Equal(new[] { "c", "b", null }, list.Select(f => f.FMPurpose));
            Assert.Equal("3", list.Last().Remark);
        }

        [Fact]
        public void Fund_changes_by_type_are_paged_with_the_total_in_CountData()
        {
            FundChange(1, 1, "a", 3);
            FundChange(2, 1, "b", 2);
            FundChange(1, 1, "c", 1);
            FundChange(1, 0, "other", 0);
            var args = Paging(2, 2);
            // FMType 1 across all users, newest first: c, b, a. Page 2 of size 2 is a, and the
            // total 3 is in CountData instead of Remark.
            args["FMType"] = 1;

            var list = new ExF_FundChangeInfoService().GetF_FundChangeInfoCollectionAny(args);

            Assert.Equal(new[] { "a", null }, list.Select(f => f.FMPurpose));
            Assert.Equal("3", list.Last().CountData);
        }

        [Fact]
        public void Payouts_are_paged_newest_first_by_Uid_and_State()
        {
            // card0 is the newest (0 min ago) and card2 the oldest.
            for (int i = 0; i < 3; i++)
                Put("F_PayOutList", new { Uid = 1, State = 1, BankCard = "card" + i, CreateTime = Now.AddMinutes(-i) });
            // Left out by State 0 and, on the next line, by Uid 2.
            Put("F_PayOutList", new { Uid = 1, State = 0, BankCard = "open", CreateTime = Now });
            Put("F_PayOutList", new { Uid = 2, State = 1, BankCard = "other", CreateTime = Now });
            var args = Paging(1, 2);
            args["Uid"] = 1;
            args["State"] = 1;

            var list = new ExF_PayOutListService().GetF_FundChangeInfoCollectionAny(args);

            Assert.Equal(new[] { "card0", "card1", null }, list.Select(p => p.BankCard));
            Assert.Equal("3", list.Last().Remark);
        }

        [Fact]
        public void A_paged_call_without_RecordCount_and_PageCount_is_a_CommonException()
        {
            // RecordCount and PageCount are missing, unlike the dictionaries Paging builds.
            var args = new Dictionary<string, object> { { "PageIndex", 1 }, { "PageSize", 10 } };

            var payouts = Assert.Throws<CommonException>(() => new ExF_PayOutListService().GetF_FundChangeInfoCollectionAny(args));
            var ads = Assert.Throws<CommonException>(() => new ExA_AdsInfoService().GetA_AdsInfoCollectionAny(args));

            // The two services report this case at different levels: Warning for payouts, Error
            // for ads.
            Assert.Equal(EnumExceptionLevel.Warning, payouts.Level);
            Assert.Equal(EnumExceptionLevel.Error, ads.Level);
        }
    }
}
