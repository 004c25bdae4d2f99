/*
 * Picks whether an action runs as a Thread or a Proc; Thread is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public enum ActionExecType
    {
        Thread,
        Proc
    }
}
