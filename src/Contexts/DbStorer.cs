/*
 * Loads and stores TEntity instances through overridable hooks, gated by a flag that starts false
 * and is switched by SetExecute. Loader on a collection goes item by item only when the collection
 * is non-empty and CanExpand allows it, and each item and each Storer call act only while the flag
 * is on. ExecStorer keeps non-null property values in a private cache, and ExecRevert writes them
 * back and drops them.
 */
namespace DRADANOR.LibDomain.Contexts;

using System.Collections.Generic;

using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Utils;

public class DbStorer<TEntity> : IDbStorer<TEntity> where TEntity : class
{
    public void SetExecute(bool value) => _exec = value;

    private bool _exec;

    /// <summary>
    /// Passes when there is exactly one item, or when the option's IsProjectsEnt check holds for
    /// TEntity.
    /// </summary>
    protected virtual bool CanExpand(IEnumerable<TEntity> root, IDbOption option) =>
        root.GetCount() == 1 | option.IsProjectsEnt<TEntity>();

    protected virtual bool CanLoader(IEnumerable<TEntity> root, IDbOption option) => root.NotEmptyEnum();
    public void Loader(IEnumerable<TEntity> root, IDbOption option)
    {
        if (CanLoader(root, option) & CanExpand(root, option)) root.ForEachEnum(item => Loader(item));
    }

    protected virtual bool CanLoader(TEntity root) => root.NotNull();
    public void Loader(TEntity root)
    {
        if (CanLoader(root) & _exec) ExecLoader(root);
    }

    protected virtual void ExecLoader(TEntity root)
    {
    }

    protected virtual bool CanStorer(TEntity root) => root.NotNull();

    public void Storer(TEntity root)
    {
        if (CanStorer(root) & _exec) ExecStorer(root);
    }

    protected virtual void ExecStorer(TEntity root)
    {
        var props = root.GetPropsStorerPart();
        if (props.IsEmptyEnum()) return;
        var rootKey = root.GetValuesKey().EnumToStr("#");
        props.ForEachEnum(prop =>
        {
            // The key is the entity's key values joined through EnumToStr with "#", then "_" and
            // the property name; for example, a root key of "7" and a property Notes give
            // "7_Notes". Storing again overwrites the slot, while a null value leaves any earlier
            // entry in place.
            var key = $"{rootKey}_{prop.Name}";
            var value = root.GetValueProp(prop.Name);
            if (value == null) return;
            _cache[key] = value;
        });
    }

    public void Revert(TEntity root)
    {
        // Unlike Loader and Storer, this runs whether or not SetExecute turned the flag on.
        if (CanStorer(root)) ExecRevert(root);
    }

    protected virtual void ExecRevert(TEntity root)
    {
        var props = root.GetPropsStorerPart();
        if (props.IsEmptyEnum()) return;
        var rootKey = root.GetValuesKey().EnumToStr("#");
        props.ForEachEnum(prop =>
        {
            var key = $"{rootKey}_{prop.Name}";
            var value = _cache.GetValue(key);
            // Properties with no cached value keep their current value, and restored entries are
            // removed from the cache.
            if (value == null) return;
            root.SetValueProp(prop.Name, value);
            _cache.RemValue(key);
        });
    }

    private Dictionary<string, object?> _cache = new();
}
