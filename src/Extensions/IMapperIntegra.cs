/*
 * The non-generic half names the source and target types; the generic half adapts a source onto an
 * existing target.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
	public interface IMapperIntegra
	{
		Type Source { get; }
		Type Target { get; }
	}

	public interface IMapperIntegra<TSource, TTarget>
	{
		void Adapt(TSource source, TTarget target);
	}
}
