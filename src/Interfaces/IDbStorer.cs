/*
 * Entity storer with bulk and single loading, storing and reverting, and an execute switch.
 */
namespace DRADANOR.LibDomain.Interfaces
{
	public interface IDbStorer<TEntity> where TEntity : class
	{
		void SetExecute(bool value);
		void Loader(System.Collections.Generic.IEnumerable<TEntity> root, IDbOption option);

		void Loader(TEntity root);
		void Storer(TEntity root);
		void Revert(TEntity root);
	}
}
