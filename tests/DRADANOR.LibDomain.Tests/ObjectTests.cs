/*
 * Checks the reflection-based object extensions by building small model classes and asserting what
 * each helper returns for them. The comparison helpers report changes as per-property records or
 * as a partial update object. Other helpers copy values between types, fill defaults, find
 * properties by marker attributes, locate Adapt methods, build IRequest targets, and filter, trim
 * or order lists. Each test builds its own inputs, so no state passes from one test to another.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using DRADANOR.LibDomain.Entity;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using MediatR;
using RENTETIX.Domain.Extensions;
using Xunit;

public class ObjectTests
{
    /// <summary>
    /// P and Q declare the same properties in opposite order, so a comparison across them still
    /// pairs Name with Name.
    /// </summary>
    public class P { public int Id { get; set; } public string Name { get; set; } }
    public class Q { public string Name { get; set; } public int Id { get; set; } }

    [Fact]
    public void O1_CompareModelListsChangedValues()
    {
        // The record holds the entity type name, a key made of the type name, '#' and the Id
        // (P#42), the changed property and both values; ToString renders it as JSON.
        var regs = new P { Id = 42, Name = "A" }.GetCompareModel(new P { Id = 42, Name = "B" });
        Assert.Equal("{\"Ent\":\"P\",\"Key\":\"P#42\",\"Atr\":\"Name\",\"Old\":\"A\",\"New\":\"B\"}", Assert.Single(regs).ToString());
        // A null Name on the left against "B" on the right yields no record at all, so an unset
        // source property is not reported as a change.
        Assert.Empty(new P { Id = 42 }.GetCompareModel(new P { Id = 42, Name = "B" }));
        // issue 8 (10): a destination of another type with the same property names
        Assert.Equal("B", Assert.Single(new P { Id = 42, Name = "A" }.GetCompareModel(new Q { Id = 42, Name = "B" })).New);
        // issue 19 (27, 35, 46): a nested object gone, list items added and removed, a list of ints gone
        var before = new Ord { Id = 1, Cli = new P { Id = 5 }, Items = new() { new P { Id = 1, Name = "a" }, new P { Id = 2 } }, Tags = new() { 1, 2 } };
        // The after object drops Cli and Tags, renames item 1, and replaces item 2 with item 3.
        var after = new Ord { Id = 1, Items = new() { new P { Id = 1, Name = "b" }, new P { Id = 3 } } };
        // Records follow property order. The removed Cli reports its nested type name as the old
        // value. Item 1 appears in both lists, so its change is reported under the inner property
        // Name. Items 2 and 3 have no partner with the same Id, so they show as removed and added
        // rather than as an Id change. Each removed int in Tags gets its own record.
        Assert.Equal(new[] { "Cli:ObjectTests+P>", "Name:a>b", "Items:2>", "Items:>3", "Tags:1>", "Tags:2>" },
            before.GetCompareModel(after).Select(r => $"{r.Atr}:{r.Old}>{r.New}"));
    }

    public class Ord { public int Id { get; set; } public P Cli { get; set; } public List<P> Items { get; set; } public List<int> Tags { get; set; } }

    public class U
    {
        /// <summary>
        /// Id is the [Key], kept in the partial update even when unchanged; the nullable fields are
        /// dropped from JSON when null.
        /// </summary>
        [Key] public int Id { get; set; }
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public string Name { get; set; }
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public string City { get; set; }
    }

    [Fact]
    public void O2_ObjectCompareKeepsChangedFieldsAndKey()
    {
        // Called on the new value with the old one: Name changed and is kept, City is equal on
        // both sides and comes back null.
        var upd = new U { Id = 1, Name = "B", City = "X" }.GetObjectCompare(new U { Id = 1, Name = "A", City = "X" });
        Assert.Equal((1, "B", null), (upd.Id, upd.Name, upd.City));
        // Identical objects give null, not an update holding only the key.
        Assert.Null(new U { Id = 1, Name = "A", City = "X" }.GetObjectCompare(new U { Id = 1, Name = "A", City = "X" }));
    }

    public class Src { public int Id { get; set; } public string Name { get; set; } public string Extra { get; set; } }
    public class Tgt { public int Id { get; set; } public string Name { get; set; } }

    [Fact]
    public void O3_RepasseCopiesValuesAndDefaultsFill()
    {
        var tgt = new Tgt();
        // Repasse copies same-named properties into Tgt; Extra has no counterpart and is skipped.
        new Src { Id = 1, Name = "x", Extra = "e" }.Repasse(tgt);
        Assert.Equal((1, "x"), (tgt.Id, tgt.Name));

        // An empty source value counts as no update and returns false; a non-empty "y" is copied
        // and returns true.
        Assert.False(tgt.SetUpdateValue("Name", new Tgt { Name = "" }));
        Assert.True(tgt.SetUpdateValue("Name", new Tgt { Name = "y" }));
        Assert.Equal("y", tgt.Name);

        // After the "none" value passes through the setter, Name is expected to be null, clearing
        // the "y" set above.
        tgt.SetObjectValue("none", (t, v) => t.Name = v);
        Assert.Null(tgt.Name);
        // SetDefaultValue turns the null string into "".
        tgt.SetDefaultValue();
        Assert.Equal("", tgt.Name);
        // WithCalc has a get-only Calc, which SetDefaultValue must pass over while still filling
        // Name.
        var withCalc = new WithCalc();
        withCalc.SetDefaultValue();
        Assert.Equal("", withCalc.Name);
    }

    public class WithCalc { public string Calc => null; public string Name { get; set; } }

    /// <summary>
    /// The [IEntityId] marker is how the id helpers below find Id without knowing its name.
    /// </summary>
    public class EntV : IEntityValid { [IEntityId] public int Id { get; set; } public string Name { get; set; } }
    public class Holder { public EntV Ent { get; set; } }

    [Fact]
    public void O4_EntityIdMarkedValues()
    {
        var ent = new EntV { Id = 5, Name = "n" };
        // Id 5 counts as valid and GetValid returns the same instance; with Id 0 IsValid is false
        // and GetValid returns null.
        Assert.True(ent.IsValid());
        Assert.Same(ent, ent.GetValid());
        Assert.False(new EntV { Id = 0 }.IsValid());
        Assert.Null(new EntV { Id = 0 }.GetValid());
        // GetNameProp returns the marked property's name, and GetValueRootInt reads its value on
        // the object itself. GetValuePropInt reads the value one level down, through Holder.Ent.
        Assert.Equal("Id", ent.GetNameProp<IEntityIdAttribute>());
        Assert.Equal(5, ent.GetValueRootInt<IEntityIdAttribute>());
        Assert.Equal(7, new Holder { Ent = new EntV { Id = 7 } }.GetValuePropInt<IEntityIdAttribute>());
    }

    /// <summary>
    /// Both classes share type code "CLI"; one marks an int id, the other a string id.
    /// </summary>
    [IntegrationType("CLI")] public class Cli : IIntegrationEnt { [IntegrationId] public int Id { get; set; } }
    [IntegrationType("CLI")] public class CliStr : IIntegrationEnt { [IntegrationId] public string Code { get; set; } }

    [Fact]
    public void O5_IntegrationCodes()
    {
        // With a suffix and the homolog flag, id 42 becomes "#CLI42.a"; without either option the
        // code is just type plus id, "CLI42".
        Assert.Equal("#CLI42.a", new Cli { Id = 42 }.AddIntegration(sufixPar: "a", homologPar: true));
        // issue 8 (12): a string id marked [IntegrationId]
        Assert.Equal("42", new CliStr { Code = "#CLI42.a" }.RemIntegration());
        // RemIntegration strips the "#CLI" prefix and the ".a" suffix, leaving "42".
        Assert.Equal("CLI42", new CliStr { Code = "42" }.AddIntegration());
    }

    public class A1 { public int X { get; set; } }
    public class B1 { public int X { get; set; } }
    /// <summary>
    /// MapperSource finds Adapt by its (source, target) parameter types; SetParam and Dispose do
    /// nothing here.
    /// </summary>
    public class Mapper1 : IMapperService
    {
        public void SetParam(object param) { }
        public void Dispose() { }
        public void Adapt(A1 a, B1 b) => b.X = a.X * 10;
    }

    [Fact]
    public void O6_MapperSourceFindsAdaptMethod()
    {
        var mapper = new Mapper1();
        // Adapt multiplies by ten: X = 3 gives 30.
        Assert.Equal(30, mapper.MapperSource<B1>(new A1 { X = 3 }).X);
        // There is no Adapt(B1, A1), so the reverse direction returns null instead of throwing.
        Assert.Null(mapper.MapperSource<A1>(new B1 { X = 3 }));
    }

    public class SrcCmd { public string Name { get; set; } }
    public class UpdCmd : IRequest { public string Name { get; set; } }
    public class NewCmd : IRequest { public string Name { get; set; } }

    [Fact]
    public void O7_MapperTargetPicksUpdateOrCreate()
    {
        var src = new SrcCmd { Name = "a" };
        // The bool picks the first type argument (UpdCmd) when true and the second (NewCmd) when
        // false; Name is copied into either.
        Assert.Equal("a", Assert.IsType<UpdCmd>(src.MapperTarget<UpdCmd, NewCmd>(true)).Name);
        Assert.Equal("a", Assert.IsType<NewCmd>(src.MapperTarget<UpdCmd, NewCmd>(false)).Name);
        Assert.Equal("a", Assert.IsType<NewCmd>(src.MapperUpSert<UpdCmd, NewCmd>(false)).Name);
        // MapperCreate with true returns the first of its two target types, even from a bare
        // object.
        Assert.IsType<A1>(new object().MapperCreate<object, A1, B1>(true));
    }

    public interface IFoo { int Count { get; set; } }
    public class Foo : IFoo { public int Count { get; set; } }
    public class Bar { }
    /// <summary>
    /// Only A implements IFoo; B is there to show non-matching properties are skipped.
    /// </summary>
    public class ImplHolder { public Foo A { get; set; } = new Foo(); public Bar B { get; set; } = new Bar(); }

    [Fact]
    public void O8_ImplementsFindsInterfaceMembers()
    {
        var holder = new ImplHolder();
        // GetImplements returns the property value itself, so the action in SetImplements changes
        // holder.A: Count goes from 0 to 1.
        Assert.Same(holder.A, Assert.Single(holder.GetImplements<IFoo>()));
        holder.SetImplements<IFoo>(f => f.Count++);
        Assert.Equal(1, holder.A.Count);
    }

    public class Pessoa
    {
        /// <summary>
        /// The filter attributes decide how each property is matched: Name as name text, Phone with
        /// its mask stripped.
        /// </summary>
        [ExprFilter(ExprType.Name)] public string Name { get; set; }
        [ExprFilter(ExprType.Mask)] public string Phone { get; set; }
    }
    public class Filtro : IExprFilter { public string[] exprList { get; set; } public ExprType exprType { get; set; } }

    [Fact]
    public void O9_FilterListByFreeText()
    {
        var list = new List<Pessoa> { new() { Name = "Maria", Phone = "(11) 98888-7777" }, new() { Name = "Joao", Phone = "(21) 3333-4444" } };
        // The lowercase search word "maria" still finds "Maria".
        Assert.Equal("Maria", Assert.Single(list.SetFilterExpLib(new Filtro { exprList = new[] { "maria" } })).Name);
        // Docto keeps only the digits of a formatted document number.
        Assert.Equal("12345678909", ExprType.Docto.GetValue("123.456.789-09"));
        // issue 8 (1): Mask is its own flag and strips the mask
        Assert.True(ExprType.Mask.IsMask());
        Assert.False(ExprType.Subs.IsMask());
        list.Add(new Pessoa { Name = "Joao", Phone = "(21) 3333-4444" });
        // The digits-only search matches "(21) 3333-4444" once its mask is stripped; with the Joao
        // entry now duplicated, the test still expects a single result.
        Assert.Equal("Joao", Assert.Single(list.SetFilterExpLib(new Filtro { exprList = new[] { "2133334444" } })).Name);
    }

    /// <summary>
    /// Both lists start non-null, so any list that AjustExpand drops shows up as null.
    /// </summary>
    public class O { public List<int> Items { get; set; } = new() { 1 }; public List<string> Tags { get; set; } = new() { "t" }; }

    /// <summary>
    /// "items" keeps Items and nulls Tags; an empty string or "all" keeps both lists.
    /// </summary>
    [Theory]
    [InlineData("items", true, false)]
    [InlineData("", true, true)]
    [InlineData("all", true, true)]
    public void O10_AjustExpandDropsUnrequestedLists(string expand, bool items, bool tags)
    {
        var list = new List<O> { new(), new() };
        list.AjustExpand(expand);
        Assert.All(list, o => Assert.Equal((items, tags), (o.Items != null, o.Tags != null)));
    }

    /// <summary>
    /// ToString gives name then age, e.g. "a2", so an order can be checked as one joined string.
    /// </summary>
    public class Pes { public string Name { get; set; } public int Age { get; set; } public override string ToString() => $"{Name}{Age}"; }

    /// <summary>
    /// "Name" sorts stably, so the two "a" rows keep input order a2, a1. "string" names no property
    /// and leaves the input order unchanged. "-Age,Name" sorts Age descending, then breaks the
    /// age-1 tie by name: a2, a1, b1.
    /// </summary>
    [Theory]
    [InlineData("Name", "a2,a1,b1")]
    [InlineData("string", "b1,a2,a1")]
    [InlineData("Name,Age", "a1,a2,b1")] // issue 8 (11): the first key is the main order
    [InlineData("-Age,Name", "a2,a1,b1")] // issue 8 (11): "-" applies to its own key only
    public void O11_OrderListByFieldNames(string order, string expected)
    {
        var list = new List<Pes> { new() { Name = "b", Age = 1 }, new() { Name = "a", Age = 2 }, new() { Name = "a", Age = 1 } };
        Assert.Equal(expected, string.Join(",", list.GetOrderList(order)));
    }

    public class Val { public string N { get; set; } public double V { get; set; } public override string ToString() => N; }

    [Fact]
    public void O11_OrderListDoubleKeepsFraction() // issue 12 (3)
    {
        // Ascending order f(-3), e(-1), b(2.6), c(2.7), a(2.9), d(10) shows fractions and
        // negatives sort numerically, and 10 after 2.9 shows the sort is not by text.
        var list = new List<Val> { new() { N = "a", V = 2.9 }, new() { N = "b", V = 2.6 }, new() { N = "c", V = 2.7 }, new() { N = "d", V = 10 }, new() { N = "e", V = -1 }, new() { N = "f", V = -3 } };
        Assert.Equal("f,e,b,c,a,d", string.Join(",", list.GetOrderList("V")));
    }

    public class Rec : ITableUpdate
    {
        public string Id { get; set; }
        public string U_Version { get; set; }
        public string Cd_Operador { get; set; }
        public DateTime Dt_Cadastro { get; set; }
    }

    [Fact]
    public void O14_RecordIds()
    {
        var rec = new Rec();
        // A blank argument makes ComIdNew generate a lowercase 32-hex id; a non-blank one is used
        // as given, and ComId assigns directly.
        rec.ComIdNew(" ");
        Assert.Matches("^[0-9a-f]{32}$", rec.Id);
        rec.ComIdNew("abc");
        Assert.Equal("abc", rec.Id);
        rec.ComId("x1");
        Assert.Equal("x1", rec.Id);
    }
}
