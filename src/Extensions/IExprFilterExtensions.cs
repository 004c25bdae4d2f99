namespace DRADANOR.LibDomain.Extensions
{
	using System;
	using System.Linq;
	using System.Collections.Generic;

	/// <summary>
	/// Extensões para a Expressão de Filtro
	/// </summary>
	public static class IExprFilterExtensions
	{
		/// <summary>
		/// O filtro é válido?
		/// </summary>
		/// <param name="root">O filtro</param>
		/// <returns>Verdadeiro se válido</returns>
		public static bool IsExprValid(this IExprFilter root)
			=> root?.exprList?.Any() ?? false;

		/// <summary>
		/// Filtra a lista pela Expressão
		/// </summary>
		/// <typeparam name="TItem">O tipo da Lista</typeparam>
		/// <param name="list">A lista</param>
		/// <param name="filter">O filtro de Expressão</param>
		/// <param name="filterExp">A expressão de filtragem</param>
		/// <returns>A lista filtrada</returns>
		public static List<TItem> SetFilterExpLib<TItem>(this List<TItem> list, IExprFilter filter, Func<TItem, IExprFilter, bool> filterExp = null)
		{
			// Filtro continua?
			if (!filter.IsExprValid())
				return list;

			// By default an item passes when any marked property matches any filter term; a caller
			// can supply its own rule instead.
			if (filterExp == null)
				filterExp = (x, filter) => x.IsFilterExpLib<TItem>(filter);

			// Recupera a lista filtrada
			var filtered = list?.Where(x => filterExp(x, filter))
					.ToList();

			// Atualiza valores
			list.Clear();
			// The same list instance is cleared and refilled, so holders of the reference see the
			// filtered items. filtered is materialised with ToList before Clear because Where is lazy
			// over this list.
			list.AddRange(filtered);

			// Retorno
			return list;
		}

		/// <summary>
		/// O filtro é válido?
		/// </summary>
		/// <typeparam name="TItem">O tipo do Modelo</typeparam>
		/// <param name="root">O objeto a Validar</param>
		/// <param name="filter">O filtro</param>
		/// <returns>Verdadeiro se for válido</returns>
		private static bool IsFilterExpLib<TItem>(this TItem root, IExprFilter filter)
					=> filter.IsExprValidObj(root);

		/// <summary>
		/// Verifica se o filtro (objeto) é válido?
		/// </summary>
		/// <param name="root">O filtro para comparação</param>
		/// <param name="obj">O objeto analisado</param>
		/// <returns>Verdadeiro se as filtragens forem válidas</returns>
		public static bool IsExprValidObj(this IExprFilter root, object obj)
		{
			// As propriedades do filtro
			var props = obj.GetPropsObj();

			// Percorre as propriedades
			foreach (var prop in props)
			{
				// Recupera o atributo da propriedade de expressão
				var attr = prop.GetExprFilterAttr();

				// Se não possível recuper atributo de expressão OK!
				if (attr == null)
					continue;

				// Recupera o valor da propriedade a passar a expressão
				string value = obj.GetValueProp(prop.Name)?.ToStr();

				// Valor informado?
				if (value.IsEmpty())
					continue;

				// Recupera o valor correto da expressão no formato correto
				value = attr.Type.GetValue(value);

				// Verifica os itens tendo uma expressão válida 
				var ret = root.exprList.Any(a => value?.IsContainsLwr(a) == true);

				// Se qualquer daqule modelo
				if (ret)
					return true;
			}

			// Reached when no marked, non-empty property matched, so items without marked
			// properties are always filtered out.
			return false;
		}
	}
}
