/*
 * Helpers for consumer models. There is a per-site registry that creates one shared request object
 * on first use, a clone through mapping, and conversion of a raw response into a typed response by
 * parsing its JSON text. GetConsumerModelType reaches that generic conversion by reflection when
 * the item type is known only at run time.
 */
using System;
using System.Collections.Generic;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Consumers
{
	public static class ConsumerModelExtensions
	{
		/// <summary>
		/// Shared across all callers and locked; one request object per site.
		/// </summary>
		private static Dictionary<string, IConsumerReq> _consumers = new Dictionary<string, IConsumerReq>();

		public static IConsumerReq GetClone(this IConsumerReq consumer, bool auth = false)
		{
			var ret = consumer.Mapper<ConsumerReq>();

			// Param is cleared on the copy only, and the source request keeps its value.
			if (auth) ret.Param = null;

			return ret;
		}
		public static IConsumerReq GetConsumer(this string site)
		{
			// The lock makes the lookup and insert one step, so concurrent callers for the same
			// site get the same instance. That instance is returned directly, so changes made by
			// one caller are visible to the others.
			lock (_consumers)
			{
				var cons = _consumers.GetValue(site);

				if (cons == null)
				{
					cons = ConsumerReq.New();

					_consumers[site] = cons;
				}

				return cons;
			}
		}

		public static ConsumerResp<TItem> GetConsumerModel<TItem>(this IConsumerResp model)
		{
			if (model == null)
			{
				return null;
			}

			var modelItem = new ConsumerResp<TItem>();

			model.Repasse(modelItem);

			// Empty text leaves Result at its default instead of calling the parser.
			modelItem.Result = (model.ResponseText.NotEmpty() ? model.ResponseText.GetObjectFromJson<TItem>() : default);

			return modelItem;
		}

		public static ConsumerResp GetConsumerModelType(this IConsumerResp model, Type type)
		{
			// Looking the method up by name works because this class declares a single method
			// called GetConsumerModel. A null model produces null.
			var method = typeof(ConsumerModelExtensions).GetMethod(nameof(GetConsumerModel)).MakeGenericMethod(type);

			var result = method.Invoke(null, new object[] { model });

			return result as ConsumerResp;
		}
	}
}
