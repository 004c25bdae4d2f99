/*
 * Holds a session's token data as text: grant and expiry types, connection details, user identity,
 * organizational fields, and lists such as Branches and Customers.
 */
using DRADANOR.LibDomain.Extensions;
using System;
using System.Security.Claims;

namespace DRADANOR.LibDomain.Interfaces
{
	public interface IDbToken
	{
		string GrantType { get; set; }
		string ExpireType { get; set; }

		string SessionId { get; set; }
		string Environment { get; set; }
		string ConnectionString { get; set; }
		string Database { get; set; }
		string Branch { get; set; }
		string Terminal { get; set; }
		string User { get; set; }
		string Name { get; set; }
		string Priv { get; set; }
		string Email { get; set; }
		string Person { get; set; }
		string Docto { get; set; }
		string Group { get; set; }
		string Super { get; set; }
		string Repres { get; set; }
		string Seller { get; set; }
		string Depto { get; set; }
		string Place { get; set; }
		string Tags { get; set; }
		string ErpCode { get; set; }

		string Branches { get; set; }
		string Environs { get; set; }
		string Customers { get; set; }

		/// <summary>
		/// Additionals holds System.Security.Claims Claim objects, unlike every other member here,
		/// each of which is a string.
		/// </summary>
		Claim[] Additionals { get; set; }
	}
}
