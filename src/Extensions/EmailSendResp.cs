/*
 * States of an email send; None is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum EmailSendResp
	{
		None, Send, Succ, Fail, Canc
	}
}
