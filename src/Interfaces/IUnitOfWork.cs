/*
 * Unit of work with a Commit that returns a bool and a RollBack.
 */
namespace DRADANOR.LibDomain.Interfaces
{
	public interface IUnitOfWork
	{
		bool Commit();
		void RollBack();
	}
}
