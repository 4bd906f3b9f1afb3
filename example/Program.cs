using System;
using System.Collections.Generic;
using System.Linq;
using BelriFen.Obrenix.BusinessEntity;
using BelriFen.Obrenix.BusinessImplement;

namespace Obrenix.Example
{
    /// <summary>
    /// Puts two orders in through the database execution plug-in and reads them back through the
    /// order service, as a caller of the library does.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            new ExCommonService().Execute(new DbExecuteEntity
            {
                Statements = { "INSERT INTO D_OrderInfo (OrderNo, Uid, ProjectName) VALUES (@No1, @Uid, @Name1), (@No2, @Uid, @Name2)" },
                Parameters = { { "No1", "EX-001" }, { "Name1", "Office fit-out" }, { "No2", "EX-002" }, { "Name2", "Shop front" }, { "Uid", 1 } },
            });

            var orders = new ExD_OrderInfoService().GetD_OrderInfoAny(new Dictionary<string, object>
            {
                { "PageIndex", 1 }, { "PageSize", 10 }, { "RecordCount", 0 }, { "PageCount", 0 },
            });

            // The last entry is the count row: its Remark holds the total.
            foreach (var order in orders.Take(orders.Count - 1))
                Console.WriteLine(order.OrderNo + "  " + order.ProjectName);
            Console.WriteLine("Total: " + orders.Last().Remark);
        }
    }
}
