/*
 * Query setting with a single flag, UseOption.
 */
namespace DRADANOR.LibDomain.Interfaces
{
	public interface IDbQuery
	{
		bool UseOption { get; set; }
	}
}
