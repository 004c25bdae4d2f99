/*
 * Keeps named AbstractHttpClient instances in one store, reached by a string code or by a
 * ConsType. The ConsType is turned into its string with ToStr, so both indexers share the same
 * entries.
 */
namespace DRADANOR.LibDomain.Consumers;

using System.Net.Http;

using Mapster;

using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;

public class ValueModelClient : ValueModelBas<AbstractHttpClient>
{
}

public class BaseApiConsumer
{
    public AbstractHttpClient this[string code] { get => GetClient(code); set => SetClient(code, value); }
    /// <summary>
    /// Reading a code passes GetOrAdd a factory that creates a fresh client.
    /// </summary>
    private AbstractHttpClient GetClient(string code) =>
        _clients.GetOrAdd(code, () => new AbstractHttpClient());
    private void SetClient(string code, AbstractHttpClient value) =>
        _clients.SetValue(code, value);

    public AbstractHttpClient this[ConsType type] { get => GetClient(type.ToStr()); set => SetClient(type.ToStr(), value); }

    private ValueModelClient _clients = new();
}
