/*
 * Posts GraphQL requests as camelCase JSON to one endpoint and reads the reply into a
 * data-and-errors envelope. QueryAsync and MutateAsync pass their arguments unchanged to
 * ExecGraphQLAsync, so they differ only in name. A non-success HTTP status raises GraphQLException
 * with the status and body, while errors reported inside a successful reply are returned in Errors
 * rather than thrown.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace DRADANOR.LibDomain.Consumers
{
    public class GraphQLConsumer
    {
        private readonly HttpClient _httpClient;
        private readonly string _endpoint;

        public GraphQLConsumer(string endpoint)
        {
            // Each consumer built this way owns a new HttpClient.
            _httpClient = new HttpClient();
            _endpoint = endpoint;
        }

        public GraphQLConsumer(HttpClient httpClient, string endpoint)
        {
            _httpClient = httpClient;
            _endpoint = endpoint;
        }

        public async Task<GraphQLResponse<T>> QueryAsync<T>(string query, string operationName = null, object variables = null, Action<HttpClient> setHttpClient = null)
        {
            return await ExecGraphQLAsync<T>(query, operationName, variables, setHttpClient);
        }

        public async Task<GraphQLResponse<T>> MutateAsync<T>(string mutation, string operationName = null, object variables = null, Action<HttpClient> setHttpClient = null)
        {
            return await ExecGraphQLAsync<T>(mutation, operationName, variables, setHttpClient);
        }
        public async Task<GraphQLResponse<T>> ExecGraphQLAsync<T>(string query, string operationName = null, object variables = null, Action<HttpClient> setHttpClient = null)
        {
            var request = new GraphQLRequest
            {
                Query = query,
                OperationName = operationName,
                Variables = variables
            };

            // The JsonIgnore attributes drop null fields, so a request without an operation name
            // sends only query and variables; Variables, typed as object, serializes with its
            // runtime type's properties.
            var json = JsonSerializer.Serialize(request, new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            });

            var content = new StringContent(json, Encoding.UTF8, "application/json");

            // Runs on the consumer's client before every post, so changes it makes, such as
            // headers, stay on that client for later calls.
            setHttpClient?.Invoke(_httpClient);

            var response = await _httpClient.PostAsync(_endpoint, content);
            // The body is read before the status check so the exception message can include it.
            var responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                throw new GraphQLException($"Erro HTTP {response.StatusCode}: {responseContent}");
            }

            // Case-insensitive matching binds lowercase data and errors keys to Data and Errors.
            return JsonSerializer.Deserialize<GraphQLResponse<T>>(responseContent, new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                PropertyNameCaseInsensitive = true
            });
        }
    }

    // Classes de suporte
    public class GraphQLRequest
    {
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Query { get; set; }
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string OperationName { get; set; }
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public object Variables { get; set; }
    }

    public class GraphQLResponse<T>
    {
        public T Data { get; set; }
        public GraphQLError[] Errors { get; set; }
        /// <summary>
        /// False when Errors is null or empty.
        /// </summary>
        public bool HasErrors => Errors != null && Errors.Length > 0;
    }

    public class GraphQLError
    {
        public string Message { get; set; }
        public GraphQLLocation[] Locations { get; set; }
        /// <summary>
        /// GraphQL paths mix field names and list indexes, hence object elements.
        /// </summary>
        public object[] Path { get; set; }
        public JsonElement? Extensions { get; set; }
    }

    public class GraphQLLocation
    {
        public int Line { get; set; }
        public int Column { get; set; }
    }

    public class GraphQLException : Exception
    {
        public GraphQLException(string message) : base(message)
        {
        }
    }
}
