// Named by the using in src/Interfaces/IStatusCtrl.cs; nothing in it is used yet.
namespace DRADANOR.LibDomain.Languages
{
}
