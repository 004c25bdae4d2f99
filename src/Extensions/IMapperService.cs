/*
 * Disposable mapper that takes a parameter object and converts in both directions between TSource
 * and TTarget.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
	public interface IMapperService : IDisposable
	{
		void SetParam(object param);
	}

	public interface IMapperService<TSource, TTarget> : IMapperService, IDisposable
	{
		TTarget GetTarget(TSource source);
		TSource GetSource(TTarget target);
	}
}
