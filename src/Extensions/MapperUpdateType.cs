/*
 * Names the fields a mapper update can target, from Code through Price and Stock.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum MapperUpdateType
	{
		Code,
		Descr, Name, Title, 
		BarCode, Image, KeyWord, LinkId, Meassure, Url,
		Refer, Color, Size, Sku,
		Price, Stock
	}
}
