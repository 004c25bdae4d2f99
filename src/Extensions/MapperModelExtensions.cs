using Mapster;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Mapeamento de objetos (Mapster)
    /// </summary>
    public static class MapperModelExtensions
    {
        /// <summary>
        /// A new TTarget with the same-named properties of source; null gives default.
        /// </summary>
        public static TTarget Mapper<TTarget>(this object source) =>
            source.Adapt<TTarget>();

        /// <summary>
        /// As Mapper, then the same-named properties of param (the arguments, e.g. an anonymous
        /// object) are mapped over the target.
        /// </summary>
        public static TTarget MapperModel<TTarget>(this object source, object param)
        {
            var target = source.Mapper<TTarget>();
            if (param == null || target == null) return target;
            target = (TTarget)param.Adapt(target, param.GetType(), target.GetType());
            return target;
        }
    }
}
