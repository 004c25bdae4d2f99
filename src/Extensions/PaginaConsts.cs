/*
 * Paging limits: pages start at 1, item pages default to 100 with a maximum of 1000, and sub-item
 * pages default to 12 with a maximum of 100.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public static class PaginaConsts
	{
		public const int PageIni = 1;
		public const int SizeDef = 100;
		public const int SizeMax = 1000;

		public const int SizeDefSub = 12;
		public const int SizeMaxSub = 100;
	}
}
