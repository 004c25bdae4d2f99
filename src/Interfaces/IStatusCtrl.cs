/*
 * Reads and writes an entity's status as text and offers one Set and Is pair per IStatusCtrlType
 * member. SetStatus and GetStatus go through SetValueProp and GetValueProp by the Status property
 * name, converting with ToStr on the way in and ToValueType on the way out. The Is checks
 * therefore compare against the parsed value. GetFilterStatus widens a list of status strings.
 */
namespace DRADANOR.LibDomain.Interfaces;

using System.Xml.Serialization;

using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Languages;
using DRADANOR.LibDomain.Utils;

/// <summary>
/// An entity whose status IStatusCtrlExtensions manages: Status holds an IStatusCtrlType name.
/// </summary>
public interface IStatusCtrl
{
    string Status { get; set; }
}

public static class IStatusCtrlTypeExtensions
{
    public static bool IsActive(this IStatusCtrlType type) => type.Equals(IStatusCtrlType.Active);

    public static bool IsBlocked(this IStatusCtrlType type) => type.Equals(IStatusCtrlType.Blocked);

    public static bool IsWaiting(this IStatusCtrlType type) => type.Equals(IStatusCtrlType.Waiting);

    public static bool IsInactive(this IStatusCtrlType type) => type.Equals(IStatusCtrlType.Inactive);

    public static bool IsExclude(this IStatusCtrlType type) => type.Equals(IStatusCtrlType.Exclude);
}

public static class IStatusCtrlExtensions
{
    public static void ValidateActive(this IStatusCtrl statusCtrl)
    {
        var statusCtrlType = statusCtrl.GetStatus();
        var objectName = statusCtrl.GetType().Name;
        // Passes CheckUtil.That the condition that the status is not Active, plus a message built
        // from the runtime type name and the status; for example, a Product entity whose status
        // reads back as Blocked gives "Product is Blocked".
        CheckUtil.That(!statusCtrlType.IsActive(), nameof(statusCtrlType), $"{objectName} is {statusCtrlType}");
    }

    /// <summary>
    /// Writes by property name rather than through the setter, so the round trip relies on ToStr
    /// and ToValueType agreeing on each member's text.
    /// </summary>
    public static void SetStatus(this IStatusCtrl statusCtrl, IStatusCtrlType statusType) =>
        statusCtrl.SetValueProp(nameof(statusCtrl.Status), statusType.ToStr());

    public static IStatusCtrlType GetStatus(this IStatusCtrl statusCtrl) =>
        statusCtrl.GetValueProp(nameof(statusCtrl.Status)).ToStr().ToValueType<IStatusCtrlType>();

    public static void SetActive(this IStatusCtrl statusCtrl) => statusCtrl.SetStatus(IStatusCtrlType.Active);
    public static bool IsActive(this IStatusCtrl statusCtrl) => statusCtrl.GetStatus().IsActive();

    public static void SetBlocked(this IStatusCtrl statusCtrl) => statusCtrl.SetStatus(IStatusCtrlType.Blocked);
    public static bool IsBlocked(this IStatusCtrl statusCtrl) => statusCtrl.GetStatus().IsBlocked();

    public static void SetWaiting(this IStatusCtrl statusCtrl) => statusCtrl.SetStatus(IStatusCtrlType.Waiting);
    public static bool IsWaiting(this IStatusCtrl statusCtrl) => statusCtrl.GetStatus().IsWaiting();

    public static void SetInactive(this IStatusCtrl statusCtrl) => statusCtrl.SetStatus(IStatusCtrlType.Inactive);
    public static bool IsInactive(this IStatusCtrl statusCtrl) => statusCtrl.GetStatus().IsInactive();

    public static void SetExclude(this IStatusCtrl statusCtrl) => statusCtrl.SetStatus(IStatusCtrlType.Exclude);
    public static bool IsExclude(this IStatusCtrl statusCtrl) => statusCtrl.GetStatus().IsExclude();

    public static string[] GetFilterStatus(this string[] statusList)
    {
        // An empty filter becomes every IStatusCtrlType value, each converted with GetXmlEnum.
        if (statusList.IsEmptyEnum()) statusList = EnumExtensions.GetValues<IStatusCtrlType>().ConvertToArray(x => x.GetXmlEnum());
        // When the list contains Active's text, as checked by IsContainsLwr, an empty string is
        // appended as well. A list holding only Blocked comes back unchanged.
        if (statusList.IsContainsLwr(IStatusCtrlType.Active.ToStr())) statusList = statusList.AddItem(string.Empty, null!);
        return statusList;
    }
}
