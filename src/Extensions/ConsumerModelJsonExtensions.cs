/*
 * Runs the response text through AjustJson in place, only when NotNull holds for the response; a
 * null text stays null.
 */
using DRADANOR.LibDomain.Consumers;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Extensions;

public static class ConsumerModelJsonExtensions
{
  public static void AjustJson(this IConsumerResp resp)
  {
    if (resp.NotNull())
    {
      resp.ResponseText = resp.ResponseText?.AjustJson();
    }
  }
}
