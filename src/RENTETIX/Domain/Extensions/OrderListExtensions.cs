using System;
using System.Collections.Generic;
using System.Linq;
using DRADANOR.LibDomain;
using DRADANOR.LibDomain.Extensions;

namespace RENTETIX.Domain.Extensions
{
    public static class OrderTypeExtensions
    {
        public static bool IsDesc(this OrderType type) => type.Equals(OrderType.Desc);
    }

    public static class OrderListExtensions
    {
        public static List<TItem> GetOrderListAsc<TItem>(this List<TItem> list, string order) {
            return list.GetOrderList(order, OrderType.Asc);
        }
        public static List<TItem> GetOrderListDesc<TItem>(this List<TItem> list, string order) {
            return list.GetOrderList(order, OrderType.Desc);
        }

        /// <summary>
        /// Sorts by one or more comma-separated field names; a leading "-" on a name sorts that key
        /// descending. A null list or null order returns the list unchanged.
        /// </summary>
        public static List<TItem> GetOrderList<TItem>(this List<TItem> list, string order, OrderType type = OrderType.Asc) {
            // The literal "string" is treated as no order at all, so the list comes back unsorted.
            if ("string".Equals(order)) order = null;
            if (list != null && order != null) {
                var orders = order.Contains(",") ? order.Split(',') : new string[] { order };
                // Keys are applied last to first with a stable sort, so the first key listed is the
                // primary order and later keys only break ties.
                foreach (var item in orders.AsEnumerable().Reverse()) {
                    var orderStr = item;
                    var typeKey = type;
                    if (orderStr.StartsWith("-")) {
                        typeKey = OrderType.Desc;
                        orderStr = orderStr.Substring(1);
                    }
                    var result = typeKey.IsDesc()
                        ? list.OrderByDescending(x => x.GetOrderItem(orderStr))
                        : list.OrderBy(x => x.GetOrderItem(orderStr));
                    list = result.ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Builds a string sort key, so dates and numbers are formatted to compare correctly as
        /// text.
        /// </summary>
        private static string GetOrderItem<TItem>(this TItem item, string field) {
            var value = item.GetValueProp(field);
            string result;
            // Dates use a fixed-width year-first format so text order matches time order; numbers
            // are shifted to be non-negative, so -5 sorts before -3 and both before 2.
            if (value is DateTime) result = ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            else if (value is double) result = (double)value < 0
                ? "0" + (1e9 + (double)value).ToString("000000000.000000000")
                : "1" + ((double)value).ToString("000000000.000000000");
            else if (value is int) result = ((long)(int)value - int.MinValue).ToString("0000000000");
            else result = value.ToStr();

            return result;
        }
    }
}
