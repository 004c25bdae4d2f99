/*
 * Holds the paging state shared by request and response page models, plus fluent setters that
 * return the same instance so calls can be chained. The current page and the page size fall back
 * to constants when given zero or less, while the totals ignore negative values. AjusteTotal fills
 * in whichever total is missing by deriving it from the other.
 */
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Consumers
{
	/// <summary>
	/// Consumir modelo paginado de resposta
	/// </summary>
	public abstract class ConsumerPageBase : IConsumerPageBase
	{
		public ConsPageType PageType { get; set; }

		public int PageCurr { get; set; }

		public int PageSize { get; set; }

		public int PageTotal { get; set; }

		public int ItemTotal { get; set; }

		public bool HasNext { get; set; }

		/// <summary>
		/// The base versions do nothing; ConsumerPage overrides both with direction-aware logic.
		/// </summary>
		public virtual void SetHasNext() { }

		public virtual void SetPageCurr() { }
	}

	public static class IConsumerPageRespExtensions
	{
		public static TConsumer WithPageType<TConsumer>(this TConsumer cons, ConsPageType value) where TConsumer : IConsumerPageBase
		{
			cons.PageType = value;

			return cons;
		}

		public static TConsumer WithPageCurr<TConsumer>(this TConsumer cons, int value) where TConsumer : IConsumerPageBase
		{
			// Zero or negative values fall back to PaginaConsts.PageIni, whereas AjusteTotal
			// resets such pages to 1.
			var pageCurr = value > 0 ? value : PaginaConsts.PageIni;

			cons.PageCurr = pageCurr;

			return cons;
		}

		public static TConsumer WithPageSize<TConsumer>(this TConsumer cons, int value) where TConsumer : IConsumerPageBase
		{
			var pageSize = value > 0 ? value : PaginaConsts.SizeDef;

			cons.PageSize = pageSize;

			return cons;
		}

		public static TConsumer WithPageTotal<TConsumer>(this TConsumer cons, int value) where TConsumer : IConsumerPageBase
		{
			// A negative value leaves the previous total in place instead of failing.
			if (value >= 0)

				cons.PageTotal = value;

			return cons;
		}

		public static TConsumer WithItemTotal<TConsumer>(this TConsumer cons, int value) where TConsumer : IConsumerPageBase
		{
			if (value >= 0)

				cons.ItemTotal = value;

			return cons;
		}

		public static TConsumer WithHasNext<TConsumer>(this TConsumer cons, bool value) where TConsumer : IConsumerPageBase
		{
			cons.HasNext = value;

			return cons;
		}

		public static TConsumer AjusteTotal<TConsumer>(this TConsumer cons) where TConsumer : IConsumerPageBase
		{
			// Normalizing the page size first guarantees a nonzero divisor for the division below.
			if (cons.PageCurr <= 0) cons.PageCurr = 1;

			if (cons.PageSize <= 0) cons.PageSize = PaginaConsts.SizeDef;

			var totItems = cons.ItemTotal;

			var totPages = cons.PageTotal;

			var sizPage = cons.PageSize;

			if (totPages <= 0 && totItems > 0)
			{
				// Example: 105 items with a page size of 10 gives 105 / 10 = 10 plus 1 for the
				// remainder of 5, so 11 pages.
				var buffPage = totItems % sizPage;

				totPages = (totItems / sizPage) + (buffPage > 0 ? 1 : 0);

				cons.PageTotal = totPages;
			}

			// This runs only when the item count is still unknown. For example, 4 pages of size 10
			// set ItemTotal to 40, even though the last page may be partial. When both totals are
			// set, or both are zero, neither changes.
			if (totItems <= 0 && totPages > 0)
			{
				totItems = totPages * sizPage;

				cons.ItemTotal = totItems;
			}

			return cons;
		}
	}
}
