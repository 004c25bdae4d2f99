namespace DRADANOR.LibDomain.Extensions
{
	using System;
	using System.Reflection;

	/// <summary>
	/// Atributo de expressão para processar o filtro na propriedade
	/// </summary>
    public class ExprFilterAttribute : Attribute
    {
		/// <summary>
		/// O tipo da expressão
		/// </summary>
		public ExprType Type { get; private set; }

		/// <summary>
		/// The type decides how a property value is normalised before it is compared with the
		/// filter terms.
		/// </summary>
		public ExprFilterAttribute(ExprType type)
        {
			// Type is set only here; the private setter keeps it fixed for the attribute's
			// lifetime.
			Type = type;
        }
	}

	/// <summary>
	/// Filtros das propriedades para expressões
	/// </summary>
	public static class ExprFilterAttributeExtensions
	{
		/// <summary>
		/// Recupera o atributo
		/// </summary>
		/// <param name="prop">A propriedade</param>
		/// <returns>O atributo de expressão</returns>
		public static ExprFilterAttribute GetExprFilterAttr(this PropertyInfo prop)
        {
			// Recupera o atributo
			var attr = prop.GetCustomAttribute<ExprFilterAttribute>();

			// Se atributo não informado
			if (attr == null)
            {
				// Recupera atributo xml
				var xmlModel = prop.GetXmlAttribute()?.ToLower();

				// Inicio da expressão?
				if (xmlModel.IsStartsWith("expr:"))
                {
					// Recupera o valor: sempre isolado
					string value = xmlModel.Split("expr:")[1].IffNull("Code");

					// Converte o valor para o tipo da expressão
					var type = value.ToValueType<ExprType>();

					// Atributo
					attr = new ExprFilterAttribute(type);
				}
			}

			// Retorno
			return attr;
        }
    }
}
