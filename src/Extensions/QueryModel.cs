/*
 * Defines the shapes of list queries and their replies: expression filters, expand options, paged
 * responses, and status codes for paging faults. Request roots carry page, pageSize and pageType.
 * Responses carry paging counters, a code and message, and a generic items list.
 */
using DRADANOR.LibDomain.Attributes;
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Extensions
{
    public interface IEntityLogger
    {
        bool IsLogger { get; set; }
    }

    public interface IExprFilter
    {
        string[] exprList { get; set; }
        ExprType exprType { get; set; }
    }

    public interface IExpandList
    {
        public interface Root
        {
            string expand { get; set; }
        }

        public interface Resp<TItem>
        {
            System.Collections.Generic.List<TItem> items { get; set; }
        }
    }

    public enum IExpandType
    {
        all, not, fld
    }

    public interface IPaginaList
    {
        public interface Root
        {
            int page { get; set; }
            int pageSize { get; set; }
            IPaginaType pageType { get; set; }
        }

        public interface Message
        {
            string code { get; set; }
            string message { get; set; }
        }
        public interface Resp : Message
        {
            int page { get; set; }
            int pageLimit { get; set; }
            int count { get; set; }
            int totalPages { get; set; }
            bool hasNext { get; set; }
            int totalItems { get; set; }
        }

        /// <summary>
        /// Naming Message again adds nothing because Resp already extends it, so code and message
        /// remain a single pair; items is the only new member.
        /// </summary>
        public interface Resp<TItem> : Resp, Message
        {
            System.Collections.Generic.List<TItem> items { get; set; }
        }
    }

    /// <summary>
    /// Values follow HTTP numbering, 200 for success and 400 to 403 for paging faults, so a cast to
    /// int gives the status code.
    /// </summary>
    public enum IPaginaStatus
    {
        Success = 200,
        PageNotInformed = 400,
        PageNotFound = 401,
        PageSizeNotInformed = 402,
        PageSizeExecedLimit = 403,
    }

    /// <summary>
    /// Written to JSON by name, unlike IPaginaStatus, which has no converter and is written as a
    /// number.
    /// </summary>
    [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum IPaginaType
    {
        NotInformed, Items, SubItems
    }
}
