using System;

namespace DRADANOR.LibDomain.Extensions
{
	[Flags]
	public enum CaracterFlag
	{
		None = 0,
		[CaracterValid("IsAlfa")]
		Alfa = 0b0000000000000001,
		[CaracterValid("IsAlfaNumerico")]
		AlfaNumerico = 0b0000000000000010,
		[CaracterValid("IsNumerico")]
		Numerico = 0b0000000000000011,
		[CaracterValid("IsDigito")]
		Digito = 0b0000000000000100,
		[CaracterValid("IsEspaco")]
		Espaco = 0b0000000000000101,
		[CaracterValid("IsAlfa")]
		Letra = 0b0000000000000110,
		[CaracterValid("IsPonto")]
		Ponto = 0b0000000000000111,
		[CaracterValid("IsVirgula")]
		Virgula = 0b0000000000001000,
		[CaracterValid("IsMaiuscula")]
		Maiuscula = 0b0000000000001001,
		[CaracterValid("IsMaiusculaOuMinuscula")]
		MaiusculaMinuscula = 0b0000000000001010,
		[CaracterValid("IsMinuscula")]
		Minuscula = 0b0000000000001011,
		[CaracterValid("IsComparador")]
		Comparador = 0b0000000000001100,
		[CaracterValid("IsConjunto")]
		Conjunto = 0b0000000000001101,
		[CaracterValid("IsOperador")]
		Operador = 0b0000000000001110,
		[CaracterValid("IsSeparador")]
		Separador = 0b0000000000001111,
		[CaracterValid("IsSimbolo")]
		Simbolo = 0b0000000000010000,
	}
}
