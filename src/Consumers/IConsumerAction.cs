/*
 * Lets a consumer supply its namespace and header maps as string dictionaries.
 */
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Consumers
{
	public interface IConsumerAction
	{
		Dictionary<string, string> GetNameSpaces();
		Dictionary<string, string> GetHeadersContent();
	}
}
