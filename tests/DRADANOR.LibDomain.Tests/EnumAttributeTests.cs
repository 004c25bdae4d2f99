/*
 * Checks enum and attribute helpers: flag arithmetic and parsing, enum parsing with a fallback,
 * messages formatted from XmlEnum text and enum members looked up by type name. It also covers
 * request flags taken from marker attributes, the filter, detail, logger, parameter and schedule
 * attributes, data-annotation property lists and table names. The nested types are fixtures whose
 * attributes the helpers read through reflection. R6 swaps the static SetTableName hook and resets
 * it to null in finally, because while set it affects every GetTableName call.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Consumers;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;
using DRADANOR.LibDomain.Utils;
using DRADANOR.LibManager.Attributes;
using Xunit;

public class EnumAttributeTests
{
    [Flags] public enum F { None = 0, A = 1, B = 2, C = 4 }
    public enum Color { Red, Green, Blue }
    /// <summary>
    /// The XmlEnum text serves as a format string, and GetMessage fills {0} with its argument (E3).
    /// </summary>
    public enum Msg { [XmlEnum("Item {0} falhou")] Fail }
    public enum JobType { [Calend(FreqType.Daily, 1, "08:00")] Job }

    [IgnoreRepeat, IgnoreStatus] public class Marked { }
    public class Plain { }

    [Detail(typeof(Plain), "a"), Detail(typeof(Plain), "b")]
    public class Filtered
    {
        [Condition(ConditionType.Between, "dt")] public DateTime Dt { get; set; }
    }

    public class Logged
    {
        [LoggerConf("dt")] public DateTime D { get; set; }
        [LoggerConf("n")] public int N { get; set; }
    }

    [Calend(FreqType.Daily, 1, "08:00")] public class Job { }

    public class Ent
    {
        [Key, Column] public string Id { get; set; }
        [Column] public string Name { get; set; }
    }

    [TableName("tb_order")] public class Order { }
    public class Item { }

    [Fact]
    public void E1_FlagsValues()
    {
        // The given flags are ORed into the value.
        Assert.Equal(F.A | F.B, F.A.AddRange(F.A, F.B));
        Assert.True((F.A | F.C).InFlags(F.C));
        // Names are comma-separated and matched ignoring case, as "c" shows.
        Assert.Equal(F.A | F.C, "A,c".GetEnumFlags<F>());
        // The list holds None followed by each set flag.
        Assert.Equal(new[] { F.None, F.A, F.C }, (F.A | F.C).GetRange());
        // slip 6: adding a set flag or removing an absent one keeps the other bits
        Assert.Equal(F.A | F.B, (F.A | F.B).Add(F.A));
        Assert.Equal(F.A, F.A.Rem(F.B));
    }

    [Fact]
    public void E2_ParseEnum()
    {
        Assert.Equal(Color.Green, 1.ParseEnumInt<Color>());
        Assert.Equal(Color.Blue, "blue".ParseEnumStr<Color>());
        // Unknown text falls back to the enum's default value, Red.
        Assert.Equal(Color.Red, "x".ParseEnumStr<Color>());
    }

    [Fact]
    public void E3_MessageFromEnum() => Assert.Equal("Item 3 falhou", Msg.Fail.GetMessage(3));

    [Fact]
    public void E4_EnumMembersByTypeName()
    {
        // The enum is found from its type name as a string; each entry exposes Code, Desc and
        // Value.
        var values = "GroupTypeLib".GetEnumValues();
        Assert.Equal(new[] { "Product|Produto|1h", "Person|Pessoa|1h", "Order|Pedido|1h", "Invoice|Fiscal|1h" },
            values.Select(v => $"{v.Code}|{v.Desc}|{v.Value}"));
        // The EnumValueModel passed in comes first, with a null Code, ahead of the real members.
        Assert.Equal(new[] { null, "Product" }, "GroupTypeLib".GetEnumValues(enumValuePar: new EnumValueModel(desc: "Todos")).Take(2).Select(v => v.Code));
    }

    [Fact]
    public void E5_MarkersAndRequestFlags()
    {
        // IgnoreRepeat and IgnoreStatus map to NoRepeat and NoStatus. A type without markers gets
        // NotInf, and IsIgnoreWait gives null for it.
        Assert.Equal(ConsFlag.NoRepeat | ConsFlag.NoStatus, new Marked().GetConsFlag());
        Assert.Null(new Plain().IsIgnoreWait());
        Assert.Equal(ConsFlag.NotInf, new Plain().GetConsFlag());
    }

    [Fact]
    public void E6_FilterAndDetailAttributes()
    {
        var prop = typeof(Filtered).GetProperty(nameof(Filtered.Dt));
        Assert.Equal(ConditionType.Between, prop.GetConditionType());
        Assert.Equal("dt", prop.GetConditionName());
        // A property without Condition defaults to Equal.
        Assert.Equal(ConditionType.Equal, typeof(Ent).GetProperty("Name").GetConditionType());
        // Both Detail attributes on the class are returned.
        Assert.Equal(2, new Filtered().GetDetails().Length);
    }

    [Fact]
    public void E7_AuditLogFields()
    {
        var confs = typeof(Logged).GetLoggerConfs();
        var model = new Logged { D = new DateTime(2020, 5, 1), N = 0 };
        // Dates are logged as yyyy-MM-dd, and an int left at its default 0 gives null.
        Assert.Equal("2020-05-01", confs[0].GetLoggerValue(model));
        Assert.Null(confs[1].GetLoggerValue(model));
    }

    [Fact]
    public void E8_ParameterDescriptions()
    {
        // An Int parameter is described with a 0 - 99999 range.
        Assert.Equal("Qtd [ 0 - 99999 ]", new ParamDataAttribute("Qtd", ParamDataType.Int).GetDescr());
        var range = new ParamDataAttribute("F", ParamDataType.Range, "1-10");
        // "1-10" is parsed into its two bounds, and the Validate checks below show that the upper
        // bound is inclusive.
        Assert.Equal(new[] { 1, 10 }, range.GetRange());
        Assert.Null(range.GetOption());
        // slip 13: Validate gives its result
        Assert.True(range.Validate("10"));
        Assert.False(range.Validate("11"));
    }

    [Fact]
    public void E9_ScheduleSettings()
    {
        // Looking up from a type, an instance or an enum member is expected to give the same
        // Calend settings.
        foreach (var calend in new[] { typeof(Job).GetCalendAttrType(), new Job().GetCalendAttrObj(), JobType.Job.GetCalendAttrEnum() })
            Assert.Equal((FreqType.Daily, 1, "08:00"), (calend.FreqType, calend.FreqValue, calend.Time));
    }

    [Fact]
    public void E10_DataAnnotationPropertyLists()
    {
        string[] Names(System.Reflection.PropertyInfo[] props) => props.Select(p => p.Name).ToArray();
        // GetPropsAll lists every property, GetPropsKey those marked Key and GetPropsNot the
        // others; GetFieldsKey returns the key names from an instance.
        Assert.Equal(new[] { "Id", "Name" }, Names(typeof(Ent).GetPropsAll()));
        Assert.Equal(new[] { "Id" }, Names(typeof(Ent).GetPropsKey()));
        Assert.Equal(new[] { "Name" }, Names(typeof(Ent).GetPropsNot()));
        Assert.Equal(new[] { "Id" }, new Ent().GetFieldsKey());
    }

    [Fact]
    public void R6_StorageNamesFromAttributes()
    {
        Assert.Equal("tb_order", typeof(Order).GetTableName());
        // Without TableName, the type name is used.
        Assert.Equal("Item", new Item().GetTableName());
        // The hook rewrites the name it is given, so the attribute's name gets the x_ prefix here.
        TableNameExtensions.SetTableName = s => "x_" + s;
        try
        {
            Assert.Equal("x_tb_order", typeof(Order).GetTableName());
        }
        finally
        {
            TableNameExtensions.SetTableName = null;
        }
    }
}
