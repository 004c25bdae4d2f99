using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Consumers
{
    /// <summary>
    /// Readers of a request object's attributes: [Node] for verb, node, site, auth and types,
    /// [ParamHttp] for the parameters.
    /// </summary>
    public static class RequestAttrExtensions
    {
        public static RestType GetRest(this object request) => request.GetNodeAttr()?.Rest ?? default;

        public static string GetNode(this object request) => request.GetNodeAttr()?.Node;

        public static string GetAuth(this object request) => request.GetNodeAttr()?.Auth;

        public static ContType GetContType(this object request) => request.GetNodeAttr()?.ContType ?? default;

        public static ConsType GetConsType(this object request) => request.GetNodeAttr()?.ConsType ?? default;

        /// <summary>
        /// One parameter per [ParamHttp] property, with its value; null when there is none.
        /// </summary>
        public static List<ParamAttrModel> GetParamsAttr(this object request)
        {
            var result = request?.GetType().GetProperties()
                .Select(prop => (prop, attr: prop.GetParamAttr()))
                .Where(item => item.attr != null)
                .Select(item => new ParamAttrModel { Name = item.attr.Name, Type = item.attr.Type, Order = item.attr.Order, Value = item.prop.GetValue(request) })
                .ToList();
            return result?.Count > 0 ? result : null;
        }

        /// <summary>
        /// Every property that has a value, as a query parameter; null when there is none.
        /// </summary>
        public static List<ParamAttrModel> GetParamsDefs(this object request)
        {
            var result = request?.GetType().GetProperties()
                .Where(prop => prop.CanRead && !prop.IsValueIgnore())
                .Select(prop => new ParamAttrModel { Name = prop.Name, Type = ParamHttpType.Par, Value = prop.GetValue(request) })
                .Where(item => item.Value != null)
                .ToList();
            return result?.Count > 0 ? result : null;
        }

        /// <summary>
        /// The node with the parameters applied: a ParamAttrModel list as GetParamsUrlAtr, a string
        /// array (AddParamStr pairs "/name", value) as path segments "/name/value"; anything else
        /// leaves the node as it is.
        /// </summary>
        public static string GetParamsUrl(this object param, string node)
        {
            if (param is List<ParamAttrModel> pars)
                return pars.GetParamsUrlAtr(node);
            if (param is string[] items)
            {
                var result = node;
                for (var i = 0; i < items.Length; i += 2)
                {
                    result += items[i];
                    if (i + 1 < items.Length && items[i + 1] != null)
                        result += "/" + Uri.EscapeDataString(items[i + 1]);
                }
                return result;
            }
            return node;
        }

        /// <summary>
        /// The URL with the parameters in Order: Sub values appended as path segments, Par as
        /// name=value query pairs; other types (Body) stay out of the URL.
        /// </summary>
        public static string GetParamsUrlAtr(this List<ParamAttrModel> pars, string urlSite)
        {
            var result = urlSite ?? string.Empty;
            var items = pars?.OrderBy(par => par.Order).ToList() ?? new List<ParamAttrModel>();
            foreach (var par in items.Where(par => par.Type.InFlags(ParamHttpType.Sub)))
                result = result.TrimEnd('/') + "/" + Uri.EscapeDataString(par.Value.ToStr() ?? string.Empty);
            var query = items.Where(par => par.Type.InFlags(ParamHttpType.Par))
                .Select(par => Uri.EscapeDataString(par.Name) + "=" + Uri.EscapeDataString(par.Value.ToStr() ?? string.Empty));
            var queryStr = string.Join("&", query);
            if (queryStr.NotEmpty())
                result += (result.Contains("?") ? "&" : "?") + queryStr;
            return result;
        }
    }
}
