/*
 * Trims a list of items so that only the collection properties the caller asked for keep their
 * values. The response overload forwards its items and the request's expand string to the list
 * overload. That overload parses the expand keywords and finds the item type's List<T> properties
 * by reflection. It then resets on every item each such property that the keywords do not name.
 */
using DRADANOR.LibDomain.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DRADANOR.LibDomain.Entity
{
    public static class ExpandListExtensions
    {

        public static void AjustExpand<TItem>(this IExpandList.Resp<TItem> response, IExpandList.Root request)
        {
            response.items.AjustExpand(request.expand);
        }

        public static void AjustExpand<TItem>(this List<TItem> items, string expand)
        {
            // Null and single-item lists pass through untouched, since a null count makes the
            // comparison false.
            bool Executed() => (items?.Count()) > 1;
            if (!Executed()) return;

            #region Convert to list

            static string[] GetExpandList(string expand)
            {
                expand = expand?.ToLower() ?? string.Empty;
                // A missing or empty expand string becomes "all", which keeps every property.
                if (expand.IsEmpty()) expand = "all";

                var keywordList =
                    expand.ToList<string>()
                        .Where(x => x.NotEmpty() & !"string".Equals(x));
                return keywordList.ToArray();
            }

            #endregion

            #region Get Props List

            static string[] GetPropsList()
            {
                var result = new List<string>();

                var properties = typeof(TItem).GetProperties();
                foreach (var propInfo in properties)
                    if (propInfo.PropertyType.Name.Equals("List`1"))
                    {
                        result.Add(propInfo.Name.ToLower());
                    }

                return result.ToArray();
            }
            #endregion

            var expandList = GetExpandList(expand);
            if (expandList.Contains("all")) return;

            var propsList = GetPropsList();
            foreach (var item in items)
            {
                foreach (var prop in propsList)
                {
                    // Both sides are lowercased, so expand "Orders" keeps a property named Orders
                    // while a Lines list on the same item is reset to its default.
                    if (!expandList.Contains(prop))
                    {
                        item.SetValueProp(prop, default);
                    }
                }
            }
        }
    }
}
