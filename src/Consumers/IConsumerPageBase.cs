/*
 * Holds a consumer's paging state: the page mode, current page, page size, page and item totals,
 * and a HasNext flag.
 */
namespace DRADANOR.LibDomain.Consumers
{
	public interface IConsumerPageBase
	{
		ConsPageType PageType { get; set; }

		int PageCurr { get; set; }
		int PageSize { get; set; }
		int PageTotal { get; set; }
		int ItemTotal { get; set; }

		bool HasNext { get; set; }

		void SetHasNext();
		void SetPageCurr();
	}
}
