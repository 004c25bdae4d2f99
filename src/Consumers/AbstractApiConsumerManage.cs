/*
 * Extends the API consumer with an Action of any type, set through the overridable SetAction.
 */
namespace DRADANOR.LibDomain.Consumers;

public class AbstractApiConsumerManage<TManageAction> : AbstractApiConsumer
{
    public TManageAction Action { get; private set; } = default!;

    public virtual void SetAction(TManageAction action)
    {
        Action = action;
    }
}
