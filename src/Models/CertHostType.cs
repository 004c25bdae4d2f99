/*
 * Certificate file formats: Crt, Pfx or Pem.
 */
namespace DRADANOR.LibDomain.Models
{
	public enum CertHostType
	{
		Crt, Pfx, Pem
	}
}
