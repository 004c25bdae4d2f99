/*
 * Manages refresh entries: clears them all, or sets, gets or removes one through an IDbRefresh.
 */
namespace DRADANOR.LibDomain.Interfaces
{
	public interface IMainBaseRefresh
    {
        void ClrRefresh();
        string SetRefresh(IDbRefresh dbRefresh);
        string GetRefresh(IDbRefresh dbRefresh);
        void RemRefresh(IDbRefresh dbRefresh);
    }
}
