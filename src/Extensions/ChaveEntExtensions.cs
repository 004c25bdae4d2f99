/*
 * Generates a text key from the current time, the current tick count or a new GUID, optionally
 * prefixed, with every call serialised through one static lock.
 */
using System;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ChaveEntExtensions
    {
        static object objLock = new object();

        /// <summary>
        /// This is the only way into GetChaveEntLock, so key generation in this class never runs on
        /// two threads at once.
        /// </summary>
        public static string GetChaveEnt(this ChaveType type, string prefix = null)
        {
            lock (objLock)
            {
                return type.GetChaveEntLock(prefix);
            }
        }

        private static string GetChaveEntLock(this ChaveType type, string prefix = null)
        {
            string contId;
            switch (type)
            {
                case ChaveType.Time:
                    // A two-digit year through milliseconds, 15 characters; two calls within the
                    // same millisecond produce the same key.
                    contId = DateTime.Now.ToString("yyMMddHHmmssfff") ?? "";
                    
                    break;
                case ChaveType.Tick:
                    contId = String.Format("{0}", DateTime.Now.Ticks);
                    break;
                default:
                    // Any ChaveType other than Time and Tick ends up here and gives 32 upper-case
                    // hex digits.
                    contId = Guid.NewGuid().ToString().Replace("{", "").Replace("-", "").Replace("}", "").ToUpper();
                    break;
            }
            
            if (prefix != null)
            {
                // Prefix "ORD" gives "ORD-" followed by the key; an empty prefix still adds the
                // dash.
                contId = prefix + "-" + contId;
            }
            
            return contId;
        }
    }
}
