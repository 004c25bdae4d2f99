using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ObjectCompareExtensions
    {
        /// <summary>
        /// Walks the properties of objOrig and gathers one record per changed value, recursing into
        /// lists and nested classes.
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

                var propDest = propsDest.FirstOrDefault(x => x.Name.Equals(propOrig.Name));
                object valNova = propDest.GetValue(objDest);

                var compareTipo = propOrig.GetObjectCompareType();
                var compareTipoNov = propDest.GetObjectCompareType();

                ObjectCompareModel[] regs = null;
                switch (compareTipo)
                {
                    case ObjectCompareType.List:
                        regs = GetCompareList(
                            propOrig, valRefe as IList, valNova as IList);
                        break;
                    case ObjectCompareType.Value:
                        regs = GetCompareProp(propOrig, valRefe, valNova, objOrig);
                        break;
                    case ObjectCompareType.Clas:
                        // Nested classes recurse; a null valRefe makes GetType throw.
                        regs = GetCompareModel(valRefe, valNova);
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
            // Items are paired by the value of their first property; items with no match on the
            // other side produce no record, so additions and removals go unreported.
            for (int i = 0; i < listOrig.Count; i++)
            {
                var valRefe = listOrig[i];
                var c1nameRefe = valRefe.GetValueFirst();
                for (int j = 0; j < listDest.Count; j++)
                {
                    var valNova = listDest[j];
                    var c1nameNova = valNova.GetValueFirst();
                    // A null first-property value in listOrig makes Equals throw.
                    if (c1nameRefe.Equals(c1nameNova))
                    {
                        var regs = GetCompareModel(valRefe, valNova);
                        if (regs != null)
                        {
                            ret.AddRange(regs);
                        }
                    }
                }
            }

            // Returns null instead of an empty array when nothing changed.
            return ret.Any() ? ret.ToArray() : null;
        }

        public static ObjectCompareModel[] GetCompareProp(
            this PropertyInfo prop, object valOrig, object valDest, object keyOrig = null)
        {
            if (ObjectUpdateExtensions.IsEqualsValue(prop.Name, valOrig, valDest)) return null;

            // The key is the owner type name and its first property value, e.g. "Pedido#42".
            string strKey = keyOrig != null
                ? $"{keyOrig.GetType().Name}#{keyOrig.GetValueFirst()}"
                : null;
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
            var ret = new[] { reg };
            return ret;
        }

        public static object GetValueFirst(this object obj)
        {
            // Relies on reflection order for "first", and throws when the type has no properties.
            var first = obj.GetType().GetProperties().FirstOrDefault();
            var val = first.GetValue(obj);
            return val;
        }
    }
}
