namespace DRADANOR.LibDomain.Extensions
{
	public enum RateType
	{
		Comp,
		Samp
	}
}
