/*
 * Combinable consumer options; the bits start at 2, so NotInf (0) means no option is set.
 */
using System;

namespace DRADANOR.LibDomain.Consumers
{
	[Flags()]
	public enum ConsFlag
	{
		NotInf = 0b00000000,
		RenoveAuth = 0b00000010,
		NoStatus = 0b00000100,
		NoWait = 0b00001000,
		NoRepeat = 0b00010000,
		ConvertJson =0b00100000
	}
}
