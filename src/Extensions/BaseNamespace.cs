// Named by using lines (ConfigFileExtensions.cs, MapperSourceExtensions.cs); nothing is taken from it.
namespace DRADANOR.LibDomain.Base
{
}
