/*
 * Combinable character classes with one bit each across sixteen bits; the CaracterValid attribute
 * on each member names the check for that class.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
	[Flags]
	public enum CaracterFlag
	{
		/// <summary>
		/// Zero selects no class, so a combined value of None matches no flag.
		/// </summary>
		None = 0,
		[CaracterValid("IsAlfa")]
		Alfa = 0b0000000000000001,
		[CaracterValid("IsAlfaNumerico")]
		AlfaNumerico = 0b0000000000000010,
		[CaracterValid("IsNumerico")]
		Numerico = 0b0000000000000100,
		[CaracterValid("IsDigito")]
		Digito = 0b0000000000001000,
		[CaracterValid("IsEspaco")]
		Espaco = 0b0000000000010000,
		/// <summary>
		/// Letra names the same check as Alfa, IsAlfa, but holds its own separate bit.
		/// </summary>
		[CaracterValid("IsAlfa")]
		Letra = 0b0000000000100000,
		[CaracterValid("IsPonto")]
		Ponto = 0b0000000001000000,
		[CaracterValid("IsVirgula")]
		Virgula = 0b0000000010000000,
		[CaracterValid("IsMaiuscula")]
		Maiuscula = 0b0000000100000000,
		[CaracterValid("IsMaiusculaOuMinuscula")]
		MaiusculaMinuscula = 0b0000001000000000,
		[CaracterValid("IsMinuscula")]
		Minuscula = 0b0000010000000000,
		[CaracterValid("IsComparador")]
		Comparador = 0b0000100000000000,
		[CaracterValid("IsConjunto")]
		Conjunto = 0b0001000000000000,
		[CaracterValid("IsOperador")]
		Operador = 0b0010000000000000,
		[CaracterValid("IsSeparador")]
		Separador = 0b0100000000000000,
		/// <summary>
		/// Simbolo takes the top bit of sixteen, 0x8000, so every combination still fits in sixteen
		/// bits.
		/// </summary>
		[CaracterValid("IsSimbolo")]
		Simbolo = 0b1000000000000000,
	}
}
