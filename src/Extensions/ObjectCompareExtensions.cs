/*
 * Compares two objects property by property and returns one ObjectCompareModel for each
 * difference. Values are compared directly, nested objects by recursion, and lists by pairing
 * items on their first property value. GetValueFirst supplies both the list keys and the key part
 * of each value record, and an empty result means no difference.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DRADANOR.LibDomain.ExtentionsDomain;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ObjectCompareExtensions
    {
        /// <summary>
        /// Only objOrig's public properties drive the walk, so properties found only on objDest are
        /// never visited.
        /// </summary>
        public static ObjectCompareModel[] GetCompareModel(
            this object objOrig, object objDest)
        {
            var dados = new List<ObjectCompareModel>();
            var propsOrig = objOrig.GetType().GetProperties();
            var propsDest = objDest.GetType().GetProperties();
            foreach (var propOrig in propsOrig)
            {
                object valRefe = propOrig.GetValue(objOrig);

                // objDest must have a property of the same name for each property of objOrig, as
                // the match is taken by name alone.
                var propDest = propsDest.FirstOrDefault(x => x.Name.Equals(propOrig.Name));
                object valNova = propDest.GetValue(objDest);

                var compareTipo = propOrig.GetObjectCompareType();

                ObjectCompareModel[] regs = null;
                // A property of type None produces no record.
                switch (compareTipo)
                {
                    case ObjectCompareType.List:
                        regs = GetCompareList(
                            propOrig, valRefe as IList, valNova as IList);
                        break;
                    case ObjectCompareType.Value:
                        // objOrig goes in as the key owner, so each record names the object that
                        // the changed value sits on.
                        regs = GetCompareProp(propOrig, valRefe, valNova, objOrig);
                        break;
                    case ObjectCompareType.Clas:
                        // Nested classes recurse; a null on either side is compared as a value.
                        regs = valRefe == null || valNova == null
                            ? GetCompareProp(propOrig, valRefe, valNova, objOrig)
                            : GetCompareModel(valRefe, valNova);
                        break;
                }

                if (regs != null)
                {
                    dados.AddRange(regs);
                }
            }

            return dados.ToArray();
        }

        public static ObjectCompareModel[] GetCompareList(
            this PropertyInfo prop, IList listOrig, IList listDest)
        {
            var ret = new List<ObjectCompareModel>();
            // Items are paired by the value of their first property; an item with no match on the
            // other side is recorded as removed (Old holds its key) or added (New holds it). A
            // null list counts as empty.
            var matched = new HashSet<int>();
            for (int i = 0; i < (listOrig?.Count ?? 0); i++)
            {
                var valRefe = listOrig[i];
                var keyRefe = valRefe.GetValueFirst();
                var found = false;
                for (int j = 0; j < (listDest?.Count ?? 0); j++)
                {
                    var valNova = listDest[j];
                    var keyNova = valNova.GetValueFirst();
                    // Static Equals compares boxed keys by value and accepts nulls. A destination
                    // item matched by several original items is compared with each of them.
                    if (Equals(keyRefe, keyNova))
                    {
                        found = true;
                        matched.Add(j);
                        // Plain values that share their key are equal.
                        var regs = valRefe.GetType().IsDataType() ? null : GetCompareModel(valRefe, valNova);
                        if (regs != null)
                        {
                            ret.AddRange(regs);
                        }
                    }
                }
                // E.g. original ids 1, 2 and destination ids 2, 3 give 1 as Old, then item 2
                // compared member by member, then 3 as New in the loop below.
                if (!found) ret.Add(new ObjectCompareModel { Ent = prop.ReflectedType.Name, Atr = prop.Name, Old = $"{keyRefe}" });
            }
            for (int j = 0; j < (listDest?.Count ?? 0); j++)
            {
                if (!matched.Contains(j))
                    ret.Add(new ObjectCompareModel { Ent = prop.ReflectedType.Name, Atr = prop.Name, New = $"{listDest[j].GetValueFirst()}" });
            }

            // Returns null rather than an empty array when nothing differs, and the caller skips
            // it.
            return ret.Any() ? ret.ToArray() : null;
        }

        public static ObjectCompareModel[] GetCompareProp(
            this PropertyInfo prop, object valOrig, object valDest, object keyOrig = null)
        {
            if (ObjectUpdateExtensions.IsEqualsValue(prop.Name, valOrig, valDest)) return null;

            // E.g. a Customer whose first property is 7 gives the key "Customer#7".
            string strKey = keyOrig != null
                ? $"{keyOrig.GetType().Name}#{keyOrig.GetValueFirst()}"
                : null;
            // Values become text through ToString, and a null side stays null rather than an empty
            // string.
            string strOldAux = valOrig != null ? $"{valOrig}" : null;
            string strNovAux = valDest != null ? $"{valDest}" : null;
            var reg = new ObjectCompareModel
            {
                Ent = prop.ReflectedType.Name,
                Key = strKey,
                Atr = prop.Name,
                Old = strOldAux,
                New = strNovAux,
            };
            return new[] { reg };
        }

        public static object GetValueFirst(this object obj)
        {
            // Relies on reflection order for "first"; a plain value such as an int or a string is
            // its own key.
            if (obj.GetType().IsDataType()) return obj;
            // A class type needs at least one public property here.
            var first = obj.GetType().GetProperties().FirstOrDefault();
            return first.GetValue(obj);
        }
    }
}
