/*
 * Lists the names of the key properties that GetPropsKey finds on the entity's runtime type.
 */
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.ExtentionsDomain;

namespace DRADANOR.LibDomain.Utils
{
  public static class EntityUtil
  {
    public static string[] GetFieldsKey<TEntity>(this TEntity entity)
    {
      return entity.GetType().GetPropsKey().ConvertToArray(x => x.Name);
    }

  }
}
