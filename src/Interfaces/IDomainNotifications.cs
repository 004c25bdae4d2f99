/*
 * Exposes a list of INotification items.
 */
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Interfaces
{
	public interface IDomainNotifications
	{
		IList<INotification> Notifications { get; }
	}
}
