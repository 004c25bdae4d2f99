/*
 * Holds a GraphQL request's query text, operation name and variables; each public property routes
 * through an overridable getter and a plain setter, and is left out of JSON output when null. The
 * generic subclass hides Variables behind a typed view and seeds it with a new TVariable, so typed
 * requests start with an empty variables object instead of null.
 */
using System;
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Consumers
{
    public class AbstractGraphQL
    {
        private string _query;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Query { get => GetQuery(); set => SetQuery(value); }

        private string _operationName;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string OperationName { get => GetOperationName(); set => SetOperationName(value); }

        private object _variables;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public object Variables { get => GetVariables(); set => SetVariables(value); }

        public AbstractGraphQL(string query = null, string operationName = null, object variables = null)
        {
            _query = query;
            _operationName = operationName;
            _variables = variables;
        }

        public virtual string GetQuery()
        {
            return _query;
        }

        public void SetQuery(string value)
        {
            _query = value;
        }

        public virtual string GetOperationName()
        {
            return _operationName;
        }

        public void SetOperationName(string value)
        {
            _operationName = value;
        }

        public virtual object GetVariables()
        {
            return _variables;
        }

        public void SetVariables(object value)
        {
            _variables = value;
        }
    }

    public class AbstractGraphQL<TVariable> : AbstractGraphQL where TVariable : class
    {
        /// <summary>
        /// Reads the shared object field with as, so a value of another type stored through the
        /// base property reads back here as null.
        /// </summary>
        public new TVariable Variables { get => GetVariables() as TVariable; set => SetVariables(value); }

        public AbstractGraphQL() : base()
        {
            SetVariables(Activator.CreateInstance<TVariable>());
        }
    }
}
