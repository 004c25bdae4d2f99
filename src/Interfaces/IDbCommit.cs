/*
 * Commit control: switches auto-commit on or off and saves changes.
 */
namespace DRADANOR.LibDomain.Interfaces
{
	public interface IDbCommit
	{
		void SetAutoCommit(bool value);
		void SaveChanges();
	}
}
