using System; 
using System.Collections.Generic; 
using System.Linq;
namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>	
    /// Encapsula o enumerado com value
    /// </summary>
    public class EnumValueModel 
	{
        public string Code { get; set; }
        public string Desc { get; set; }
        public string Value { get; set; }
        public EnumValueModel(string code = null,
                              string desc = null,
                              string value = null
        )
        {
            Code = code;
            Desc = desc;
            Value = value;
        }
    }
    /// <summary>
    /// Extensao para obter atributo value de enumerados.
    /// </summary>	
    public static class EnumValueExtensions
    {
        /// <summary>
        /// Obtem os enumeradors com seu value [
        /// Obs.Avalia com default configurados na classe, 
        /// metodos que implementam do atributo e libs configuradas 
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="enumValue"></param>
        /// <param name="onGetValue">Override para obter value</param>
        /// <param name="libList">Override para assemblys</param>
        /// <param name="enumValuePar">Override para o primeiro par</param>
        /// <returns></returns>
        public static EnumValueModel[] GetEnumValues<TEnum>(this TEnum enumValue,
                             Func<string, string> onGetValue = null,
                             EnumValueModel enumValuePar = null,
                             string[] libList = null
        ) where TEnum : struct
        {
            // The enum value's name is used as the type name to look up in the assemblies.
            var typeName = enumValue.ToString();
            return GetEnumValues(typeName,
                                onGetValue, 
                                enumValuePar,
                                libList
            );
        }

        /// <summary>
        /// Obtem os enumeradors com seu value [
        /// Obs.Avalia com default configurados na classe, 
        /// metodos que implementam do atributo e libs configuradas 
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="onGetValue">Override para obter value</param>
        /// <param name="libList">Override para assemblys</param>
        /// <param name="enumValuePar">Override para o primeiro par</param>
        /// <returns></returns>
        public static EnumValueModel[] GetEnumValues(this string typeName,
                             Func<string, string> onGetValue = null,
                             EnumValueModel enumValuePar = null,
                             string[] libList = null
        )
        {
            var result = new List<EnumValueModel>();
            // The caller's first pair always heads the result, ahead of every looked-up value.
            if (enumValuePar != null) result.Add(enumValuePar);
            // By default only assemblies whose names contain ".libdomain." or ".domain." are
            // searched.
            if (libList == null) libList = new[] { ".libdomain.", ".domain." };
            libList.ForEachArray(libItem =>
            {
                var types = libItem.GetTypes(typeName);
                if (types == null) return;
                types.ForEachArray(type =>
                {
                    // Types with a matching name that are not enums are skipped.
                    if (!type.IsEnum) return;
                    var enumList = Enum.GetValues(type);
                    if (enumList == null) return;
                    enumList.ForEachList(item =>
                    {
                        var code = item.ToString();
                        var desc = item.GetDescription<object>();
                        // A non-null value from onGetValue takes precedence over the member's
                        // default value.
                        var value = onGetValue?.Invoke(code) ?? item.GetDefaultValue()?.ToString();
                        // A code is kept only once, so if several assemblies define the same enum,
                        // the first one found wins.
                        if (result.Any(x => code.Equals(x.Code))) return;
                        var valueModel = new EnumValueModel()
                        {
                            Code = code,
                            Desc = desc,
                            Value = value
                        };
                        result.Add(valueModel);
                    });
                });
            });
            return result.ToArray();
        }
    }
}
