/*
 * Fluent setters and derived views over IConsumerReq: chained setters fill in the request
 * description, and getters turn it into an HttpMethod, an absolute URI, a node path with
 * parameters, body content, ignore decisions, a timeout and a log line. SetRequest reads every
 * value from an annotated request object and copies it onto the consumer in one chain, storing the
 * request itself as Data. AddParamAttr and AddParamStr grow Param one entry at a time, and
 * SetFlagDefs installs default flags.
 */
using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Loggers;
using DRADANOR.LibDomain.Utils;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using static DRADANOR.LibDomain.Loggers.Logger;

namespace DRADANOR.LibDomain.Consumers
{
    public static class IConsumerModelExtensions
    {
        public static TConsumer SetEnviron<TConsumer>(this TConsumer model, string value) where TConsumer : IConsumerReq
        {
            model.Environ = value;
            return model;
        }

        public static TConsumer SetSite<TConsumer>(this TConsumer model, string value) where TConsumer : IConsumerReq
        {
            model.Site = value;
            return model;
        }

        public static TConsumer SetNode<TConsumer>(this TConsumer model, string value) where TConsumer : IConsumerReq
        {
            model.Node = value;
            return model;
        }

        public static TConsumer SetAuth<TConsumer>(this TConsumer model, string value) where TConsumer : IConsumerReq
        {
            model.Auth = value;
            return model;
        }

        public static TConsumer SetData<TConsumer>(this TConsumer model, object value) where TConsumer : IConsumerReq
        {
            model.Data = value;
            return model;
        }

        public static TConsumer SetParam<TConsumer>(this TConsumer model, object value) where TConsumer : IConsumerReq
        {
            model.Param = value;
            return model;
        }

        public static TConsumer SetRest<TConsumer>(this TConsumer model, RestType value) where TConsumer : IConsumerReq
        {
            model.Rest = value;
            return model;
        }

        public static TConsumer SetContType<TConsumer>(this TConsumer model, ContType value) where TConsumer : IConsumerReq
        {
            model.ContType = value;
            return model;
        }

        public static TConsumer SetConsType<TConsumer>(this TConsumer model, ConsType value) where TConsumer : IConsumerReq
        {
            model.ConsType = value;
            return model;
        }

        public static TConsumer SetConsFlag<TConsumer>(this TConsumer model, ConsFlag value) where TConsumer : IConsumerReq
        {
            model.ConsFlag = value;
            return model;
        }

        public static TConsumer SetRestParam<TConsumer>(this TConsumer model, RestParam value) where TConsumer : IConsumerReq
        {
            model.RestParam = value;
            return model;
        }

        public static TConsumer SetTimeOut<TConsumer>(this TConsumer model, TimeSpan? value) where TConsumer : IConsumerReq
        {
            model.TimeOut = value;
            return model;
        }

        public static TConsumer SetTimeTooMany<TConsumer>(this TConsumer model, TimeSpan? value) where TConsumer : IConsumerReq
        {
            model.TimeTooMany = value;
            return model;
        }

        public static TConsumer SetOnStatus<TConsumer>(this TConsumer model, OnSetStatus value) where TConsumer : IConsumerReq
        {
            model.OnSetStatus = value;
            return model;
        }
        
        public static TConsumer SetClientType<TConsumer>(this TConsumer model, HttpClientType value) where TConsumer : IConsumerReq
        {
            model.ClientType = value;
            return model;
        }

        /// <summary>
        /// The method token is the enum name as written, so Post gives "Post" and GetBody gives
        /// "GetBody".
        /// </summary>
        public static HttpMethod GetMethod(this IConsumerReq consumer) => new HttpMethod(consumer.Rest.ToString());

        /// <summary>
        /// Standard relative resolution applies: a Site without a trailing slash loses its last
        /// segment, so base path api with node items resolves to items at the host root, while api/
        /// resolves to api/items; a node starting with a slash resolves from the host root.
        /// </summary>
        public static Uri GetRequestUri(this IConsumerReq consumer) => new Uri(new Uri(consumer.Site), consumer.GetNode());

        /// <summary>
        /// Parameters are merged into the node only when RestParam is Any; otherwise Node is used
        /// as is.
        /// </summary>
        public static string GetNode(this IConsumerReq consumer) => consumer.IsParam() ? consumer.Param.GetParamsUrl(consumer.Node) : consumer.Node;

        /// <summary>
        /// Null for Get and Delete, which carry no body; otherwise ContType decides how Data is
        /// encoded.
        /// </summary>
        public static HttpContent GetContent(this IConsumerReq consumer) => consumer.IsBody() ? consumer.ContType.GetContent(consumer.Data) : null;        

        /// <summary>
        /// Markers on Data decide whenever Data is set; ConsFlag is the fallback only when Data is
        /// null or its check yields null. The same holds for the two methods below.
        /// </summary>
        public static bool GetIsIgnoreStatus(this IConsumerReq consumer) => consumer.Data?.IsIgnoreStatus() ?? consumer.ConsFlag.IsNoStatus();

        public static bool GetIsIgnoreWait(this IConsumerReq consumer) => consumer.Data?.IsIgnoreWait() ?? consumer.ConsFlag.IsNoWait();

        public static bool GetIsIgnoreRepeat(this IConsumerReq consumer) => consumer.Data?.IsIgnoreRepeat() ?? consumer.ConsFlag.IsNoRepeat();

        /// <summary>
        /// An explicit TimeOut always wins; otherwise an ignore-wait request gets one minute and
        /// any other gets one hour.
        /// </summary>
        public static TimeSpan GetTimeOut(this IConsumerReq consumer) => consumer.TimeOut.HasValue ? consumer.TimeOut.Value : (consumer.GetIsIgnoreWait() ? TimeSpan.FromMinutes(1) : TimeSpan.FromHours(1));

        /// <summary>
        /// Serializes Data to JSON on every call, so the line grows with the payload.
        /// </summary>
        public static string GetMessage(this IConsumerReq consumer) => $"URL: {consumer.Rest} - {consumer.GetRequestUri()}" + $" / ContentType: [{consumer.ContType}]" + $" / Content: {consumer.Data.GetJson()}";

        public static bool IsParam(this IConsumerReq model) => model.RestParam.IsAny();

        public static bool IsBody(this IConsumerReq model) => model.Rest.IsBody();
    }

    public static class IConsumerParsExtensions
    {
        public static void AddParamAttr(this IConsumerReq root, string name, ParamHttpType type = ParamHttpType.Not, Int32 order = 0, object value = null)
        {
            var param = new ParamAttrModel() { Name = name, Type = type, Order = order, Value = value };
            // Param is reused only when it already is a List of ParamAttrModel; any other value,
            // such as a string array from AddParamStr, is replaced by a new list.
            var lst = root.Param as List<ParamAttrModel> ?? new List<ParamAttrModel>();
            lst.AddItem(param);
            root.SetParam(lst);
        }

        public static void AddParamStr(this IConsumerReq root, string name, object value)
        {
            // Mirror of AddParamAttr for string arrays: a non-array Param is replaced, and the
            // name gets a leading slash before being added with the value's text.
            var param = root.Param as string[] ?? new string[0];
            param = param.AddItem("/" + name, value?.ToStr());
            root.SetParam(param);
        }
    }

    public static class IConsumerFlagsExtensions
    {
        public static IConsumerReq SetFlagDefs(this IConsumerReq root)
        {
            // Overwrites any existing flags with NotInf plus NoStatus and NoRepeat.
            var flag = ConsFlag.NotInf.AddRange(ConsFlag.NoStatus, ConsFlag.NoRepeat);
            root.SetConsFlag(flag);
            return root;
        }
    }

        public static class IConsumerDataExtensions
    {
        public static IConsumerReq SetRequest(this IConsumerReq consumer, object request)
        {
            // All values are read from the request before any is applied, and Data is set to the
            // request itself, so later ignore checks consult its markers ahead of ConsFlag.
            var rest = request.GetRest();
            var site = request.GetSite();
            var node = request.GetNode();
            var auth = request.GetAuth();
            var param = request.GetParamsAttr();
            var contType = request.GetContType();
            var consType = request.GetConsType();
            var consFlag = request.GetConsFlag();
            
            // Only Get and GetBody requests without attribute parameters fall back to the
            // request's default parameters.
            if ((rest.IsGet()) & param is null)
                param = request.GetParamsDefs();

            consumer
                .SetRest(rest)
                .SetSite(site)
                .SetNode(node)
                .SetAuth(auth)
                .SetParam(param)
                .SetData(request)
                .SetContType(contType)
                .SetConsType(consType)
                .SetConsFlag(consFlag)
                ;

            return consumer;
        }
    }
}
