using System;
using System.Linq;
namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// limpa-propriedade mapeamento objeto class target update (UPDATE)
    /// </summary>
    public static class MapperUpdateExtensions
    {
        /// <summary>
        /// Mapea object source (source extensions maper) para class target extensions IRequest
        /// </summary>
        /// <typeparam name="TTarget">class target extensions IRequest</typeparam>
        /// <typeparam name="TUpdate">class source extensions IRequest update</typeparam>
        /// <typeparam name="TCreate">class source extensions IRequest create</typeparam>
        /// <param name="source">object class source extensions maper</param>
        /// <param name="exist">check existe mapeamento (update)</param>
        /// <param name="param">parâmetros</param>
        /// <param name="types">mapper-Update-Types exceção</param>
        /// <param name="sourceExist">evento existente</param>
        /// <returns>IRequest</returns>
        public static TTarget MapperUpdate<TTarget,TUpdate,TCreate>(this object source, bool exist, object param = null, MapperUpdateType[] types = null, object sourceExist = null) where TTarget : class
        {
            // Maps to the update or create type. The as cast gives null when the result is not a
            // TTarget.
            Func<TTarget> action =  //action mapper
                exist ?
                () => (source.MapperModel<TUpdate>(param) as TTarget) :
                () => (source.MapperModel<TCreate>(param) as TTarget);
            // update-target
            var request = action.Invoke();
            // Only updates are adjusted from the existing record; a create request is returned as
            // mapped.
            if (exist) { request.MapperAdjust(types, sourceExist); }
            return request;
        }
        /// <summary>
        /// Ajusta propriedades adapter IRequest
        /// </summary>
        /// <typeparam name="TTarget"></typeparam>
        /// <param name="target"></param>
        /// <param name="types"></param>
        /// <param name="sourceExist"></param>
        private static void MapperAdjust<TTarget>(this TTarget target, MapperUpdateType[] types = null, object sourceExist = null) where TTarget : class
        {
            // Without an existing record there is nothing to copy from, so the mapped request
            // stays unchanged.
            if (sourceExist.IsNull()) return;
            var props = target.GetType().GetProperties();
            if (props == null) return;
            props.ForEachEnum(prop =>
            {
                if (prop.IsJsonIgnoreProp()) return;                //check ignore adapter
                var attr = prop.GetMapperUpdateAttr();              //attr mapper adapt
                // Only properties marked with MapperUpdateAttribute are candidates.
                if (attr.IsNull()) return;                          //check empty attr
                // A property whose attribute type is listed in types keeps its freshly mapped
                // value.
                if (types?.Contains(attr.Type) == true) return;     //check type-checked ignore
                var val = sourceExist.GetValueProp(prop.Name);
                // A null on the existing record never overwrites. For marked properties a non-null
                // stored value replaces the mapped one.
                if (val.IsNull()) return;
                target.SetValueProp(prop.Name, val);                //set value checked
            });
        }
    }
}
