/*
 * Fluent setters that assign one property and return the same instance as the caller's own type,
 * so calls chain without casts.
 */
namespace DRADANOR.LibDomain.Consumers
{
    public static class AbstractGraphQLExtensions
    {
        public static TGraphQL WithQuery<TGraphQL>(this TGraphQL graphQL, string value) 
            where TGraphQL : AbstractGraphQL
        {
            graphQL.Query = value;
            return graphQL;
        }

        public static TGraphQL WithOperationName<TGraphQL>(this TGraphQL graphQL, string value) 
            where TGraphQL : AbstractGraphQL
        {
            graphQL.OperationName = value;
            return graphQL;
        }

        public static TGraphQL WithVariables<TGraphQL>(this TGraphQL graphQL, object value) 
            where TGraphQL : AbstractGraphQL
        {
            // Binds to the base object-typed Variables, so any value is accepted even on a typed
            // request.
            graphQL.Variables = value;

            return graphQL;
        }
    }
}
