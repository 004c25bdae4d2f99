using MediatR;
using System;
namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// target mapper IRequest
    /// </summary>
    public static class MapperTargetExtensions
    {
        /// <summary>
        /// target mapper
        /// </summary>
        /// <typeparam name="TTarget"></typeparam>
        /// <typeparam name="TUpdate"></typeparam>
        /// <typeparam name="TCreate"></typeparam>
        /// <param name="source"></param>
        /// <param name="exist"></param>
        /// <returns></returns>
        public static TTarget MapperTarget<TTarget, TUpdate, TCreate>(this object source, bool exist) where TTarget : class
        {
            // exist picks the update type, otherwise the create type. The as cast yields null
            // rather than throwing when the mapped result is not a TTarget.
            return exist ?
                source.Mapper<TUpdate>() as TTarget :
                source.Mapper<TCreate>() as TTarget;
        }
        /// <summary>
        /// target mapper
        /// </summary>
        /// <typeparam name="TUpdate"></typeparam>
        /// <typeparam name="TCreate"></typeparam>
        /// <param name="source"></param>
        /// <param name="exist"></param>
        /// <returns></returns>
        public static IBaseRequest MapperTarget<TUpdate, TCreate>(this object source, bool exist)
            => MapperTarget<IBaseRequest, TUpdate, TCreate>(source, exist);
    }
    /// <summary>
    /// create auto extensions mapper IRequest
    /// </summary>
    public static class MapperCreateExtensions
    {
        /// <summary>
        /// create auto extensions mapper IRequest
        /// </summary>
        /// <typeparam name="TTarget"></typeparam>
        /// <typeparam name="TUpdate"></typeparam>
        /// <typeparam name="TCreate"></typeparam>
        /// <param name="source"></param>
        /// <param name="exist"></param>
        /// <returns></returns>
        public static TTarget MapperCreate<TTarget, TUpdate, TCreate>(this object source, bool exist) where TTarget : class
        {
            // Only exist decides here; source is never read. The new instance comes from a
            // parameterless constructor and is null when the created type is not a TTarget.
            return exist ?
                Activator.CreateInstance<TUpdate>() as TTarget :
                Activator.CreateInstance<TCreate>() as TTarget;
        }
        /// <summary>
        /// create auto extensions  mapper IRequest
        /// </summary>
        /// <typeparam name="TUpdate"></typeparam>
        /// <typeparam name="TCreate"></typeparam>
        /// <param name="source"></param>
        /// <param name="exist"></param>
        /// <returns></returns>
        public static IBaseRequest MapperCreate<TUpdate, TCreate>(this object source, bool exist) 
            => MapperCreate<IBaseRequest, TUpdate, TCreate>(source, exist);
    }
}
