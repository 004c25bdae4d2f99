using System;
using System.Linq;
using System.Reflection;
using DRADANOR.LibDomain.Base;
namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// source:      Object Class Original Source Base Mapper (Class Interface)
    /// target:      Object Class Target Extensions MediatR.IBaseRequest
    /// </summary>
    public static class MapperSourceExtensions
    {
        /// <summary>
        /// adapter classe extensions object source IMapper (mapper) para class target extensions MediatR.IBaseRequest
        /// </summary>
        /// <typeparam name="TTarget"></typeparam>
        /// <param name="mapper"></param>
        /// <param name="source"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static TTarget MapperSource<TTarget>(this IMapperService mapper, object source, MethodInfo method = null)
        {
            // An explicit method skips the search. Otherwise the first public Adapt* method with a
            // matching signature is used.
            method = method ?? GetMethod<TTarget>(mapper.GetType(), source.GetType());
            // With no matching Adapt method the result is default, null for reference targets, and
            // no target is created.
            if (method == null) return default;
            // TTarget needs a public parameterless constructor. Adapt fills this fresh instance,
            // and its return value is ignored.
            var target = Activator.CreateInstance<TTarget>();
            method.Invoke(mapper, new object[] { source, target });
            return target;
        }
        /// <summary>
        /// obtém o method adapter class source (BaseMapper)
        /// </summary>
        /// <typeparam name="TTarget"></typeparam>
        /// <param name="mapperType"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public static MethodInfo GetMethod<TTarget>(this Type mapperType, Type sourceType)
        {
            // Only public methods are searched. With several matches, the first one in reflection
            // order wins.
            var methodsAdapt = mapperType.GetMethods().Where(x => x.Name.StartsWith("Adapt")).ToList();
            foreach (var method in methodsAdapt)
                if (IsContainsPars<TTarget>(method, sourceType))
                    return method;
            return null;
        }
        /// <summary>
        /// Whether the parameters contain the types source and target
        /// </summary>
        /// <typeparam name="TTarget"></typeparam>
        /// <param name="methodInfo"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        private static bool IsContainsPars<TTarget>(this MethodInfo methodInfo, Type sourceType)
        {
            var pars = methodInfo.GetParameters();
            // Exactly two parameters are required: source first, target second.
            if (pars.Count() != 2) return false;
            Type parSource = pars[0].ParameterType;
            Type parTarget = pars[1].ParameterType;
            Type objTarget = typeof(TTarget);
            // Exact match only, since any defaults to false. A derived source type or an
            // interface-typed parameter does not match.
            bool isEqualsSource = sourceType.IsEqualsType(parSource);
            bool isEqualsTarget = objTarget.IsEqualsType(parTarget);
            return isEqualsSource && isEqualsTarget;
        }
        /// <summary>
        /// compare check type [non/any] include subClass or interface
        /// </summary>
        /// <param name="type"></param>
        /// <param name="comp"></param>
        /// <param name="any"></param>
        /// <returns></returns>
        public static bool IsEqualsType(this Type type, Type comp, bool any = false)
        {
            // The non-short-circuit | evaluates all three checks even after one has matched.
            return any ?
                (type.Equals(comp) | type.IsSubclassOf(comp) | type.ImplementsInterface(comp)) :
                (type.Equals(comp));
        }
        /// <summary>
        /// comparar nome 
        /// </summary>
        /// <param name="type"></param>
        /// <param name="comp"></param>
        /// <returns></returns>
        public static bool IsEqualsName(this Type type, Type comp)
        {
            // Matches on namespace-qualified name only, ignoring the assembly.
            return type.FullName.Equals(comp.FullName);
        }
    }
}
