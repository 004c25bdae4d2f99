/*
 * Moves through pages according to PageType. Man counts PageCurr up and Inv counts it down, and
 * any other type leaves the state unchanged.
 */
using System;

namespace DRADANOR.LibDomain.Consumers
{
	public class ConsumerPage : ConsumerPageBase
	{
		public static ConsumerPage New() => new ConsumerPage();

		public override void SetPageCurr()
		{
			Action logic = PageType switch
			{
				ConsPageType.Man => () =>
				{
					// With PageTotal 3, a PageCurr of 3 still increments to 4, after which
					// SetHasNext reports false because 4 exceeds 3.
					if (PageCurr <= PageTotal) PageCurr++;
				}
				,
				ConsPageType.Inv => () =>
				{
					if (PageCurr > 0) PageCurr--;
				}
				,
				_ => null
			};

			logic?.Invoke();
		}

		public override void SetHasNext()
		{
			Action logic = PageType switch
			{
				ConsPageType.Man => () => 
				{
					HasNext = PageCurr <= PageTotal;
				}	
				,
				ConsPageType.Inv => () =>
				{
					// Inv treats page 0 as the end, matching the lower bound used by SetPageCurr.
					HasNext = PageCurr > 0;
				}	
				,
				_ => null
			};

			logic?.Invoke();
		}
	}
}
