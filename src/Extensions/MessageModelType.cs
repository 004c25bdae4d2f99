/*
 * Message kind: Info, which is zero and the default, or Erro.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum MessageModelType
	{
		Info,
		Erro
	}
}
