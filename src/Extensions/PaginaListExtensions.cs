using System;
using System.Linq;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Exts
{
    /// <summary>
    /// Paging of a list response (IPaginaList, limits in PaginaConsts); a null response or root
    /// is left alone.
    /// </summary>
    public static class PaginaListExtensions
    {
        private static bool IsSub(this IPaginaList.Root root) => root.pageType == IPaginaType.SubItems;

        /// <summary>
        /// An unset page becomes the first, an unset size the default (SizeDefSub for sub-items).
        /// </summary>
        public static void AjustDefault<TItem>(this IPaginaList.Resp<TItem> resp, IPaginaList.Root root)
        {
            if (resp == null || root == null) return;
            if (root.page <= 0) root.page = PaginaConsts.PageIni;
            if (root.pageSize <= 0) root.pageSize = root.IsSub() ? PaginaConsts.SizeDefSub : PaginaConsts.SizeDef;
        }

        /// <summary>
        /// The number of items before paging.
        /// </summary>
        public static int GetTotalItem<TItem>(this IPaginaList.Resp<TItem> resp, IPaginaList.Root root) =>
            root == null ? 0 : resp?.items?.Count ?? 0;

        /// <summary>
        /// Keeps only the items of the requested page.
        /// </summary>
        public static void AjustPagina<TItem>(this IPaginaList.Resp<TItem> resp, IPaginaList.Root root)
        {
            if (resp?.items == null || root == null) return;
            resp.items = resp.items.Skip((root.page - 1) * root.pageSize).Take(root.pageSize).ToList();
        }

        public static void AjustTotals(this IPaginaList.Resp resp, IPaginaList.Root root, int totalItem)
        {
            if (resp == null || root == null) return;
            resp.page = root.page;
            resp.pageLimit = root.pageSize;
            resp.totalItems = totalItem;
            resp.totalPages = root.pageSize > 0 ? (totalItem + root.pageSize - 1) / root.pageSize : 0;
            resp.count = Math.Max(0, Math.Min(root.pageSize, totalItem - (root.page - 1) * root.pageSize));
            resp.hasNext = root.page < resp.totalPages;
        }

        /// <summary>
        /// Checks the request before the list is read: page and size informed, size within the
        /// limit (SizeMaxSub for sub-items); Success otherwise.
        /// </summary>
        public static void ValidatePagePre(this IPaginaList.Resp resp, IPaginaList.Root root)
        {
            if (resp == null || root == null) return;
            var sizeMax = root.IsSub() ? PaginaConsts.SizeMaxSub : PaginaConsts.SizeMax;
            var status = root.page <= 0 ? IPaginaStatus.PageNotInformed
                : root.pageSize <= 0 ? IPaginaStatus.PageSizeNotInformed
                : root.pageSize > sizeMax ? IPaginaStatus.PageSizeExecedLimit
                : IPaginaStatus.Success;
            resp.SetStatus(status);
        }

        /// <summary>
        /// After the totals: a page past the last one (the first always exists) is PageNotFound.
        /// </summary>
        public static void ValidatePagePos<TItem>(this IPaginaList.Resp<TItem> resp, IPaginaList.Root root)
        {
            if (resp == null || root == null) return;
            if (root.page > Math.Max(resp.totalPages, PaginaConsts.PageIni)) resp.SetStatus(IPaginaStatus.PageNotFound);
        }

        /// <summary>
        /// Code is the status number ("403"), message its name ("PageSizeExecedLimit").
        /// </summary>
        private static void SetStatus(this IPaginaList.Message resp, IPaginaStatus status)
        {
            resp.code = ((int)status).ToStr();
            resp.message = status.ToStr();
        }
    }
}
