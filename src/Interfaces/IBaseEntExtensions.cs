/*
 * Bridges IBaseEnt responses and roots to the list helpers. Each method casts resp and root with
 * as to the matching IPaginaList or IExpandList type and calls that type's method of the same
 * name. A resp or root that does not implement the target type arrives there as null.
 */
namespace DRADANOR.LibDomain.Interfaces;

using Mapster;

using DRADANOR.LibDomain.Entity;
using DRADANOR.LibDomain.Exts;
using DRADANOR.LibDomain.Extensions;

public static class IBaseEntExtensions
{
    public static void AjustDefault<TItem>(this IBaseEnt.Resp<TItem> resp, IBaseEnt.Root? root)
    {
        (resp as IPaginaList.Resp<TItem>).AjustDefault(root as IPaginaList.Root);
    }

    public static int GetTotalItem<TItem>(this IBaseEnt.Resp<TItem> resp, IBaseEnt.Root? root)
    {
        return (resp as IPaginaList.Resp<TItem>).GetTotalItem(root as IPaginaList.Root);
    }

    public static void AjustPagina<TItem>(this IBaseEnt.Resp<TItem> resp, IBaseEnt.Root root)
    {
        (resp as IPaginaList.Resp<TItem>).AjustPagina(root as IPaginaList.Root);
    }

    /// <summary>
    /// The only method here that targets IExpandList rather than IPaginaList.
    /// </summary>
    public static void AjustExpand<TItem>(this IBaseEnt.Resp<TItem> resp, IBaseEnt.Root? root)
    {
        (resp as IExpandList.Resp<TItem>).AjustExpand(root as IExpandList.Root);
    }

    /// <summary>
    /// Works on the non-generic IPaginaList.Resp and passes totalItem through unchanged.
    /// </summary>
    public static void AjustTotals(this IBaseEnt.Resp resp, IBaseEnt.Root? root, int totalItem)
    {
        (resp as IPaginaList.Resp).AjustTotals(root as IPaginaList.Root, totalItem);
    }

    public static void ValidatePagePre(this IBaseEnt.Resp resp, IBaseEnt.Root root)
    {
        (resp as IPaginaList.Resp).ValidatePagePre(root as IPaginaList.Root);
    }

    public static void ValidatePagePos<TItem>(this IBaseEnt.Resp<TItem> resp, IBaseEnt.Root root)
    {
        (resp as IPaginaList.Resp<TItem>).ValidatePagePos(root as IPaginaList.Root);
    }
}
