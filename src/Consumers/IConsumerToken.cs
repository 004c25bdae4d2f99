/*
 * Gives a token per site; GetToken takes a factory and uses AuthType.Genere unless told otherwise.
 */
using System;

namespace DRADANOR.LibDomain.Consumers
{
	public interface IConsumerToken
	{
		void SetExpiresIn(int expiresIn);
		string GetToken(string site, Func<string> func, AuthType authType = AuthType.Genere);
	}
}
