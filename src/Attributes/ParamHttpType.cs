/*
 * Flags for where a parameter goes in an HTTP call; values start at 2, so bit 1 is unused and Not
 * means none.
 */
using System;

namespace DRADANOR.LibDomain.Attributes
{
	[Flags()]
	public enum ParamHttpType
	{
		Not = 0b00000000,
		Par = 0b00000010,
		Sub = 0b00000100,
		Body = 0b00001000,
	}
}
