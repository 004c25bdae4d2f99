/*
 * Exposes a read-only array of project names.
 */
namespace DRADANOR.LibDomain.Interfaces
{
	public interface IAbstractOption
	{
		string[] Projects { get; }
	}
}
