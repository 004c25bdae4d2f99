/*
 * Gives the claims, the authorization value and a scoped service provider.
 */
using DRADANOR.LibDomain.Extensions;
using System.Security.Claims;

namespace DRADANOR.LibDomain.Interfaces
{
	public interface IAccessorRepository
	{
		ClaimsModel Claims { get; }
		string GetAuthorization();
		System.IServiceProvider GetProviderScope();
	}
}
