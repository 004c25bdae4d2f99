/*
 * Kinds of parameter value; each XmlEnum string is the text XML serialization writes for that
 * member, and it shows a sample of the value format.
 */
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Attributes
{
	public enum ParamDataType
	{
		[XmlEnum("A - ZZZ")]
		Str,
		[XmlEnum("true / false")]
		Bool,
		[XmlEnum("yyyy-MM-dd")]
		Date,
		[XmlEnum("0 - 99999")]
		Int,
		[XmlEnum("0 - 99999,99")]
		Real,
		[XmlEnum("1=Ativo;2=Inativo")]
		Option,
		[XmlEnum("stock=Saldo;order=Pedido;transaction=Transação")]
		Combine,
		[XmlEnum("{referCode}, {referName}, {referLast}")]
		Compose,
		[XmlEnum("Code=1;Name=Teste")]
		Param,
		[XmlEnum("0-99")]
		Range
	}
}
