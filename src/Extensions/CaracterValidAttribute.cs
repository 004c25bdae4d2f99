using System; 
namespace DRADANOR.LibDomain.Extensions 
{
	/// <summary>
	/// Verifica se os caracteres sao validos
	/// </summary>
	public class CaracterValidAttribute : Attribute
	{
		public string[] Valid { get; private set; }

		public CaracterValidAttribute(params string[] valid)
		{
			// Holds the allowed strings as given; null is kept when null is passed.
			this.Valid = valid;
		}
	}
}
