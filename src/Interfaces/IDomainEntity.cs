/*
 * Entity contracts: a filter with a name, a value and a ConditionType; table audit fields; a table
 * entity validated through FluentValidation; and a view entity that supplies its own SQL.
 */
using FluentValidation.Results;
using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Extensions;
using System;
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Interfaces
{
	public interface IFilterEnt
    {
		ConditionType type { get; set; }
		string name { get; set; }
		/// <summary>
		/// value is typed as object, so a filter can carry a value of any type.
		/// </summary>
		object value { get; set; }
	}

	public interface ITableUpdate
    {
		string Id { get; set; }
		string U_Version { get; set; }
		string Cd_Operador { get; set; }
		System.DateTime Dt_Cadastro { get; set; }
	}

	public interface ITableEnt
	{
		string _id { get; set; }
		ValidationResult ValidationResult { get; }
		bool IsValid();
	}

	public interface IViewEnt
    {
		string GetSql();
    }
}
