using System; 
using System.Collections.Generic; 

namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>
    /// Extensões de flags para enumeradors
    /// </summary>
    public static class FlagsExtensions
    {
        #region "INT"
        /// <summary>
        /// Obtem o inteiro...
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int GetInt<T>(this T value) where T : struct
        {
            // Unboxing to int works only for enums backed by int; long or byte enums throw.
            return (int)(ValueType)value;
        }
        /// <summary>
        /// Obtem o enumerado/flags referente ao inteiro...
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T GetEnum<T>(this int value) where T : struct
        {
            // Converts through the number's text, so any int is accepted even when no member has
            // that value.
            Enum.TryParse(value.ToString(), out T result);
            return result;
        }
        #endregion
        #region "CHECKED"
        /// <summary>
        /// Existe o item na combinação de flags [algum]
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="flags"></param>
        /// <returns></returns>
        public static bool InFlags<T>(this T value, params T[] flags) where T : struct
        {
            var result = false;
            foreach (var flag in flags)
            {
                // A flag counts as present only when all of its bits are set. A zero flag always
                // matches.
                result = (GetInt(value) & GetInt(flag)) == GetInt(flag);
                if (result) break;
            }
            return result;
        }
        #endregion
        #region "ADD/REM"
        /// <summary>
        /// Adiciona ou remove um item [flag] do contexto de flags
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="flag">item enumerado</param>
        /// <param name="insert">verdadeiro para add</param>
        /// <returns></returns>
        public static T AddOrRem<T>(this T value, T flag, bool insert = true) where T : struct
        {
            var newValue = insert ? GetInt(value) | GetInt(flag) : GetInt(value) & ~GetInt(flag);
            return GetEnum<T>(newValue);
        }
        /// <summary>
        /// Adiciona um item [flag] no contexto de flags
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="flag">item enumerado</param>
        /// <returns></returns>
        public static T Add<T>(this T value, T flag) where T : struct => AddOrRem(value, flag);
        /// <summary>
        /// Removendo um item [flag] no contexto de flags
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="flag">item enumerado</param>
        /// <returns></returns>
        public static T Rem<T>(this T value, T flag) where T : struct => AddOrRem(value, flag, false);
        /// <summary>
        /// Adicionando em sequencia no contexto de flags
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="flags">flags a incluir</param>
        /// <returns></returns>
        public static T AddRange<T>(this T value, params T[] flags) where T : struct
        {
            foreach (var flag in flags)
                if (!value.InFlags(flag)) value = value.Add(flag);
            return value;
        }
        /// <summary>
        /// Obter valores do item sequenciadors em FLAGS.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T[] GetRange<T>(this T value) where T : struct
        {
            var result = new List<T>();
            var allFlags = EnumExtensions.GetValues<T>();
            foreach (var flag in allFlags)
                if (value.InFlags(flag)) result.Add(flag);
            return result.ToArray();
        }
        /// <summary>
        /// Removendo em sequencia no contexto de flags
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="flags">flags a retirar</param>
        /// <returns></returns>
        public static T RemRange<T>(this T value, params T[] flags) where T : struct
        {
            // Removal happens only when every bit of the flag is set.
            foreach (var flag in flags)
                if (value.InFlags(flag)) value = value.Rem(flag);
            return value;
        }
        #endregion
    }
}
