/*
 * Runs a command synchronously: it wraps the given client, or a new one, in a GraphQLConsumer,
 * posts the command's query, operation name and variables, and returns only Data, dropping any
 * GraphQL errors.
 */
using DRADANOR.LibDomain.Loggers;
using System;
using System.Net.Http;

namespace DRADANOR.LibDomain.Consumers
{
    public static class CommandGraphQLExtensions
    {
        public static TResponse ExecCommand<TVariable, TResponse>(this CommandGraphQL<TVariable, TResponse> command,
            HttpClient httpClient = null,
            string endpoint = null,
            Action<HttpClient> setHttpClient = null
            )
            where TVariable : class
            where TResponse : class
        {
            var consumer = httpClient == null ? new GraphQLConsumer(endpoint) : new GraphQLConsumer(httpClient, endpoint);
            // Blocking on Result surfaces failures wrapped in AggregateException.
            var response = consumer.ExecGraphQLAsync<TResponse>(command.Query, command.OperationName, command.Variables, setHttpClient).Result;
            return response.Data;
        }
    }
}
