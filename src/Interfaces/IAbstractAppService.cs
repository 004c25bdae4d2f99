/*
 * Application service contract whose search, upsert and delete each take a TInstance request and
 * return an untyped result asynchronously.
 */
using System.Threading.Tasks;

namespace DRADANOR.LibDomain.Interfaces
{
	public interface IAbstractAppService<TInstance> where TInstance : class
	{
		Task<object> Search(TInstance request);
		Task<object> Upsert(TInstance request);
		Task<object> Delete(TInstance request);
	}
}
