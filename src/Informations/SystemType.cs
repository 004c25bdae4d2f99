/*
 * Host operating system: Windows or Linux.
 */
namespace DRADANOR.LibDomain.Informations
{
	public enum SystemType
	{
		Windows,
		Linux
	}
}
