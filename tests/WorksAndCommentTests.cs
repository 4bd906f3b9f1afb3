/*
 * Tests for the works and project comment services. Works calls the works query with lowercase
 * keys and uid 0, which returns works of every user. It also checks that the trailing item's
 * RecordCount equals the number of rows before it, and strips that item. Works tests cover
 * filters, upload-date codes and sort codes. Comment tests cover replies, paged top-level comments
 * and GetD_ProjectCommentByWorkID, which returns counts on a result object instead of a trailing
 * row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelriFen.FrameWork.Common;
using BelriFen.Obrenix.BusinessImplement;
using Xunit;

namespace Obrenix.BusinessImplement.Tests
{
    public class WorksAndCommentTests : DatabaseTest
    {
        private static readonly DateTime Now = DateTime.Now;

        /// <summary>The names of the works that the filter args find, with uid 0 and no paging.</summary>
        private static IEnumerable<string> Works(Dictionary<string, object> filter)
        {
            // Keys are lowercase for this service; opuserid 0 is passed alongside uid.
            var args = new Dictionary<string, object>(filter) { { "uid", 0 }, { "opuserid", 0 } };
            var list = new ExD_WorksInfoService().GetD_WorksInfoCollectionAny(args);
            // No paging keys are given, so every match is returned and the count equals the rows
            // before it.
            Assert.Equal(list.Count - 1, list.Last().RecordCount);
            return list.Take(list.Count - 1).Select(w => w.ProjectName);
        }

        private static void Comment(int workId, int parentId, string content, int minutesAgo)
        {
            // UserID is always 1; tests tell comments apart by Content.
            Put("D_ProjectComment", new { WorkID = workId, UserID = 1, ParentID = parentId, Content = content, CreateTime = Now.AddMinutes(-minutesAgo) });
        }

        /// <summary>Three top-level comments of work 1, a reply to another and a comment of work 2.</summary>
        private static void TopLevelComments()
        {
            Comment(1, 0, "c3", 3);
            Comment(1, 0, "c2", 2);
            Comment(1, 0, "c1", 1);
            // ParentID 5 makes this a reply, so it is not a top-level comment.
            Comment(1, 5, "reply", 0);
            Comment(2, 0, "other work", 0);
        }

        [Fact]
        public void Works_of_a_user_are_paged_newest_first_and_deleted_ones_never_show()
        {
            Put("D_WorksInfo", new { Uid = 1, ProjectName = "old", IsDeleted = 0, CreateTime = Now.AddDays(-3) });
            // "mid" is inserted without IsDeleted and is still expected to show up.
            Put("D_WorksInfo", new { Uid = 1, ProjectName = "mid", CreateTime = Now.AddDays(-2) });
            Put("D_WorksInfo", new { Uid = 1, ProjectName = "new", IsDeleted = 0, CreateTime = Now.AddDays(-1) });
            Put("D_WorksInfo", new { Uid = 1, ProjectName = "gone", IsDeleted = 1, CreateTime = Now });
            Put("D_WorksInfo", new { Uid = 2, ProjectName = "other", IsDeleted = 0, CreateTime = Now });
            var service = new ExD_WorksInfoService();

            // Uid 1, not deleted, newest first: new, mid, old. Page 2 of size 2 is old, and
            // RecordCount 3 leaves out "gone".
            var page = service.GetD_WorksInfoCollectionAny(new Dictionary<string, object> { { "uid", 1 }, { "opuserid", 9 }, { "pageindex", 2 }, { "pagesize", 2 } });
            // scount 2 takes the first two, then the count row.
            var first = service.GetD_WorksInfoCollectionAny(new Dictionary<string, object> { { "uid", 1 }, { "opuserid", 9 }, { "scount", 2 } });

            Assert.Equal(new[] { "old", null }, page.Select(w => w.ProjectName));
            Assert.Equal(3, page.Last().RecordCount);
            Assert.Equal(new[] { "new", "mid", null }, first.Select(w => w.ProjectName));
            // With uid 0 every user's works are listed: other (Now), new, mid, old; the deleted
            // "gone" stays out.
            Assert.Equal(new[] { "other", "new", "mid", "old" }, Works(new Dictionary<string, object>()));
        }

        [Fact]
        public void Works_filters_by_type_style_area_recommendation_and_key()
        {
            // The key contains an apostrophe, so it must be matched as text. "Hara key" lacks
            // "O'Hara" and fails the key filter.
            Put("D_WorksInfo", new { ProjectName = "O'Hara hall", IndustryType = 3, DesignStyle = 2, DiquID = 5, IsRec = 1 });
            Put("D_WorksInfo", new { ProjectName = "O'Hara type", IndustryType = 2, DesignStyle = 2, DiquID = 5, IsRec = 1 });
            Put("D_WorksInfo", new { ProjectName = "O'Hara style", IndustryType = 3, DesignStyle = 1, DiquID = 5, IsRec = 1 });
            Put("D_WorksInfo", new { ProjectName = "O'Hara diqu", IndustryType = 3, DesignStyle = 2, DiquID = 6, IsRec = 1 });
            Put("D_WorksInfo", new { ProjectName = "O'Hara not rec", IndustryType = 3, DesignStyle = 2, DiquID = 5 });
            Put("D_WorksInfo", new { ProjectName = "Hara key", IndustryType = 3, DesignStyle = 2, DiquID = 5, IsRec = 1 });
            // Areas sit on both sides of 200, 500 and 1000.
            foreach (var area in new[] { 200, 201, 500, 501, 1000, 1001 })
                Put("D_WorksInfo", new { ProjectName = "a" + area, TotalArea = area });

            // Only "O'Hara hall" passes every filter; each other O'Hara row fails exactly one,
            // whether type, style, area id or recommendation.
            Assert.Equal(new[] { "O'Hara hall" }, Works(new Dictionary<string, object>
            {
                { "itypes", "1,3" }, { "dstyles", "2" }, { "diquids", "5,7" }, { "istuijian", 1 }, { "skey", "O'Hara" },
            }));
            // The area codes are expected to mean 1 = up to 200, 2 = 201 to 500, 3 = 501 to 1000
            // and 4 = above 1000, as the next two lines show.
            Assert.Equal(new[] { "a200", "a501", "a1000" }, Works(new Dictionary<string, object> { { "areatypes", "1,3" } }).Reverse());
            Assert.Equal(new[] { "a201", "a500", "a1001" }, Works(new Dictionary<string, object> { { "areatypes", "2,4" } }).Reverse());
        }

        [Fact]
        public void Works_upload_date_codes_count_days_and_month_boundaries()
        {
            // Midnight on the first day of the previous month, the boundary used by code 3.
            var firstOfLastMonth = new DateTime(Now.Year, Now.Month, 1).AddMonths(-1);
            var created = new Dictionary<string, DateTime>
            {
                { "d7", Now.AddDays(-7) }, { "d8", Now.AddDays(-8) }, { "d15", Now.AddDays(-15) }, { "d16", Now.AddDays(-16) },
                { "m1", firstOfLastMonth }, { "m2", firstOfLastMonth.AddSeconds(-1) }, { "m3", Now.AddMonths(-3) },
                { "m4", Now.AddMonths(-4) }, { "m6", Now.AddMonths(-6) }, { "m7", Now.AddMonths(-7) },
            };
            foreach (var work in created)
                Put("D_WorksInfo", new { ProjectName = work.Key, CreateTime = work.Value });

            // Codes widen step by step: code 1 is up to 7 days, code 2 up to 15 days, code 3
            // reaches the first of last month, code 4 adds m2 (one second earlier) and m3, and
            // code 5 reaches 6 months.
            var expected = new[] { "d7", "d8 d15", "d16 m1", "m2 m3", "m4 m6" };
            var found = new List<string>();
            for (int code = 1; code <= 5; code++)
            {
                // found grows with each code, so each code must also return everything the earlier
                // codes returned.
                found.AddRange(expected[code - 1].Split(' '));
                // Both sides are sorted because only which works match is checked, not their
                // order.
                Assert.Equal(found.OrderBy(n => n), Works(new Dictionary<string, object> { { "sdate", code } }).OrderBy(n => n));
            }
            // Code 6 applies no date limit, so all 10 works return.
            Assert.Equal(10, Works(new Dictionary<string, object> { { "sdate", 6 } }).Count());
        }

        [Fact]
        public void Works_order_codes_sort_by_collects_views_comments_or_newest()
        {
            Put("D_WorksInfo", new { ProjectName = "A", CollectCount = 3, ViewCount = 1, CommentCount = 2, CreateTime = Now.AddDays(-2) });
            Put("D_WorksInfo", new { ProjectName = "B", CollectCount = 1, ViewCount = 3, CommentCount = 1, CreateTime = Now });
            Put("D_WorksInfo", new { ProjectName = "C", CollectCount = 2, ViewCount = 2, CommentCount = 3, CreateTime = Now.AddDays(-1) });

            // Order 1 sorts by CollectCount descending (A 3, C 2, B 1). Order 2 sorts by ViewCount
            // and order 3 by CommentCount.
            Assert.Equal("ACB", string.Concat(Works(new Dictionary<string, object> { { "order", 1 } })));
            Assert.Equal("BCA", string.Concat(Works(new Dictionary<string, object> { { "order", 2 } })));
            Assert.Equal("CAB", string.Concat(Works(new Dictionary<string, object> { { "order", 3 } })));
            // An unknown code falls back to newest first: B, C, A.
            Assert.Equal("BCA", string.Concat(Works(new Dictionary<string, object> { { "order", 9 } })));
        }

        [Fact]
        public void Works_without_uid_is_a_CommonException()
        {
            // uid is missing; opuserid alone is not enough.
            Assert.Throws<CommonException>(() => new ExD_WorksInfoService().GetD_WorksInfoCollectionAny(new Dictionary<string, object> { { "opuserid", 0 } }));
        }

        [Fact]
        public void Replies_to_a_comment_come_oldest_first_without_a_count_row()
        {
            // "top" and "elsewhere" have other ParentIDs and must not appear.
            Comment(1, 0, "top", 9);
            Comment(1, 7, "second", 1);
            Comment(1, 7, "first", 2);
            Comment(1, 8, "elsewhere", 3);

            var list = new ExD_ProjectCommentService().GetD_ProjectCommentCollectionAny(new Dictionary<string, object> { { "ParentID", 7 } });

            // Oldest first: "first" (2 min ago) comes before "second" (1 min).
            Assert.Equal(new[] { "first", "second" }, list.Select(c => c.Content));
        }

        [Fact]
        public void Top_level_comments_of_a_work_are_paged_newest_first_with_the_total_last()
        {
            TopLevelComments();
            var args = Paging(1, 2);
            args["WorkID"] = 1;

            var list = new ExD_ProjectCommentService().GetD_ProjectCommentCollectionAny(args);

            // Top-level comments of work 1, newest first: c1, c2. The reply and the work 2 comment
            // are left out, and the total is 3.
            Assert.Equal(new[] { "c1", "c2", null }, list.Select(c => c.Content));
            Assert.Equal("3", list.Last().Remark);
        }

        [Fact]
        public void Comments_by_work_bring_the_page_and_its_counts()
        {
            TopLevelComments();

            // Page 2 of size 2 holds only c3; PageCount 2 is 3 rows divided by 2 per page, rounded
            // up.
            var result = new ExD_ProjectCommentService().GetD_ProjectCommentByWorkID(new Dictionary<string, object> { { "WorkID", 1 }, { "pageindex", 2 }, { "pagesize", 2 } });

            Assert.Equal(new[] { "c3" }, result.Datas.Select(c => c.Content));
            Assert.Equal(3, result.RecordCount);
            Assert.Equal(2, result.PageCount);
        }
    }
}
