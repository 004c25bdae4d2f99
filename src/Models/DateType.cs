/*
 * Relative date points, from Today and Now to first, last, previous and next hour, day or year.
 */
namespace DRADANOR.LibDomain.Models
{
	public enum DateType
	{
		Today,
		Now,
		FirstHour, FirstDay, FirstYear,
		LastHour, LastDay, LastYear,
		PreviousHour, PreviousDay, PreviousYear,
		NextHour, NextDay, NextYear
	}
}
