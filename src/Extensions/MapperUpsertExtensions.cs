using System;
using MediatR;
namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// limpa-propriedade mapeamento objeto class target upsert (UPSERT)
    /// </summary>
    public static class MapperUpSertExtensions
    {
        /// <summary>
        /// mapper update/insert limpa propriedade não mapeadas
        /// </summary>
        /// <typeparam name="TTarget">class target</typeparam>
        /// <typeparam name="TUpdate">class source update</typeparam>
        /// <typeparam name="TCreate">class source create</typeparam>
        /// <param name="source">object source</param>
        /// <param name="exist">exist ?</param>
        /// <param name="param">argumentos</param>
        /// <returns>IRequest</returns>
        public static TTarget MapperUpSert<TTarget, TUpdate, TCreate>(this object source, bool exist, object param = null) where TTarget : class
        {
            // Same choice of update or create type as MapperUpdate, but the existing record is
            // never consulted. The result is exactly what MapperModel produced, or null when that
            // is not a TTarget.
            Func<TTarget> action =  //action mapper
                exist ?
                () => (source.MapperModel<TUpdate>(param) as TTarget) :
                () => (source.MapperModel<TCreate>(param) as TTarget);
            // update-target
            return action.Invoke();
        }
        /// <summary>
        /// mapper update/insert limpa propriedade não mapeadas
        /// </summary>
        /// <typeparam name="TUpdate">class source update</typeparam>
        /// <typeparam name="TCreate">class source create</typeparam>
        /// <param name="source">object source</param>
        /// <param name="exist">exist ?</param>
        /// <param name="param">argumentos</param>
        /// <returns>IRequest</returns>
        public static IBaseRequest MapperUpSert<TUpdate, TCreate>(this object source, bool exist, object param = null)
            => MapperUpSert<IBaseRequest, TUpdate, TCreate>(source, exist, param);
    }
}
