using System; 

namespace DRADANOR.LibDomain.Extensions 
{
	public static class GuidExtensions
	{
        /// <summary>
        /// Obtem uma guid partindo da identificacao do objeto, sem hifen
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
		public static string GetGuid(this object obj)
		{
			// A new random GUID on every call; the object argument is not used. Format "N" gives
			// 32 hex digits.
			return Guid.NewGuid().ToString().Replace("-","");
		}
	}
}
