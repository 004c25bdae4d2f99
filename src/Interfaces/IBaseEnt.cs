/*
 * Groups the shapes of a paged entity request and its reply: a root with expand, order, page and
 * pageSize, a filter holding a change date range, an empty option marker, and a reply with paging
 * counters and items.
 */
using System;

namespace DRADANOR.LibDomain.Interfaces
{
	public interface IBaseEnt
	{
		public interface Root
		{
			string expand { get; set; }
			string order { get; set; }
			int page { get; set; }
			int pageSize { get; set; }
		}

		public interface Filter
		{
			Change change { get; set; }
		}

		public interface Option { }

		public interface RootChange
		{
			DateTime lastChange { get; set; }
		}

		public interface Change
		{
			DateTime startDate { get; set; }
			DateTime endDate { get; set; }
		}

		public interface Resp
		{
			int page { get; set; }
			int pageLimit { get; set; }
			int count { get; set; }
			int totalPages { get; set; }
			bool hasNext { get; set; }
			int totalItems { get; set; }
		}

		public interface Resp<TItem> : Resp
		{
			System.Collections.Generic.List<TItem> items { get; set; }
		}

		/// <summary>
		/// The constraints tie the generic root to Filter and Option, so every filter it carries
		/// exposes a change range.
		/// </summary>
		public interface Root<TFilter, TOption> : Root
			where TFilter : Filter
			where TOption : Option
		{
			TFilter filter { get; set; }
			TOption option { get; set; }
		}
	}
}
