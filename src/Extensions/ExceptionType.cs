/*
 * Flags for which exception text to take; the bits start at 2, and NotInf means none.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
	[Flags()]
	public enum ExceptionType
	{
		NotInf = 0b00000000,
		Message = 0b00000010,
		Detail = 0b00000100,
	}
}
