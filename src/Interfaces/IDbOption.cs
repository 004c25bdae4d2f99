/*
 * Carries a settable array of project names.
 */
namespace DRADANOR.LibDomain.Interfaces
{
	public interface IDbOption
	{
		string[] Projects { get; set; }
	}
}
