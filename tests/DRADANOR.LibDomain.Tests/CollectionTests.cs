/*
 * Pins the behaviour of the sequence and list extension helpers using small literal inputs. It
 * covers conversions between arrays, lists and strings, de-duplication, conditional adds,
 * default-value checks, position lookups and the wildcard and blank helpers. Each test only
 * asserts results, so the expected values record the edge cases: null sources, unparseable text
 * and repeated items.
 */
using Xunit;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Tests;

public class CollectionTests
{
    public class Item
    {
        public string Name { get; set; }
    }

    public enum Level { Low, High }

    [Fact]
    public void K1_SequenceConversions()
    {
        Assert.Equal(new[] { 10, 20 }, new[] { 1, 2 }.ConvertToArray(x => x * 10));
        Assert.Equal(new List<int> { 10, 20 }, new[] { 1, 2 }.ConvertToList(x => x * 10));
        // "x" can't be parsed and is expected to become 0 rather than throw.
        Assert.Equal(new[] { 1, 0 }, new[] { "1", "x" }.ConvertToArrayInt());
        // Enum values convert by name, not by number.
        Assert.Equal(new[] { "1", "High" }, new object[] { 1, Level.High }.ConvertToArrayStr());
        // A null source gives null, not an empty array.
        Assert.Null(((int[])null).ConvertToArray(x => x));
        Assert.Equal(new[] { 1 }, new[] { Level.High }.ToArrayInt());
        IEnumerable<int> ints = new[] { 1, 2 };
        Assert.Equal(new List<string> { "1", "2" }, ints.ToListStr());
        Assert.Equal(new[] { "x" }, "x".ItemToArray());
        // First-seen order is kept: 3,1,3,2 drops the second 3 and gives 3,1,2.
        Assert.Equal(new[] { 3, 1, 2 }, new[] { 3, 1, 3, 2 }.HashToArray());
        Assert.Equal(new List<int> { 3, 1, 2 }, new[] { 3, 1, 3, 2 }.HashToList());
        var hash = new HashSet<int> { 1 };
        // The result is false here because 1 was already present, yet 2 is still added, as the
        // next line shows.
        Assert.False(hash.AddRangeHash(new[] { 1, 2 }));
        Assert.Equal(new[] { 1, 2 }, hash);
    }

    [Fact]
    public void K2_ListUtilities()
    {
        var list = new List<int> { 1 };
        // 0 and -3 are dropped and 1 isn't added twice, leaving 1,2.
        list.AddListItems(1, 2, 0, -3);
        Assert.Equal(new List<int> { 1, 2 }, list);
        list.AddListItems();
        Assert.Equal(2, list.Count);

        // An empty list yields null, not an empty list.
        Assert.Null(new List<string>().GetValid());
        var valid = new List<string>();
        valid.AddValid("a", "b");
        // A null range is ignored without throwing.
        valid.AddValid((IEnumerable<string>)null);
        Assert.Equal(new[] { "a", "b" }, valid.GetValid());

        // The string "a" is skipped because it isn't an int, and the nested list's items are
        // flattened in.
        Assert.Equal(new List<int> { 1, 2 }, new List<int>().AddList(1, "a", new List<int> { 2 }));
        var once = new List<string> { "a" };
        once.AddItem("a");
        Assert.Single(once);
        Assert.Equal("Ana", new[] { new Item { Name = "Ana" } }.GetFirstValue("Name"));
        Assert.Equal("b", new[] { null, "b" }.GetValueList());

        // The fallback is returned only for a non-default value: Low (0) gives 0, High gives 5.
        Assert.Equal(0, Level.Low.NotDefaultValue(5));
        Assert.Equal(5, Level.High.NotDefaultValue(5));
        Assert.Equal(1, "x".NotEmptyValue(1));
        // A null value returns null, not the fallback.
        Assert.Null(((object)null).NotNullValue("v"));
        Assert.True(2.NotDefaultEqual(2));
        // Equal values still count as false when both are the default 0.
        Assert.False(0.NotDefaultEqual(0));
    }

    [Fact]
    public void K3_PositionsInSequence()
    {
        IEnumerable<string> abc = new[] { "a", "b", "c" }, aba = new[] { "a", "b", "a" };
        // The first match wins, so "a" in a,b,a is at 0.
        Assert.Equal(0, aba.IndexOf("a"));
        Assert.Equal(-1, abc.IndexOf("z"));
        Assert.True(abc.IsFirst("a"));
        Assert.True(abc.IsLast("c"));
        Assert.False(abc.IsLast("b"));
        Assert.Equal("a", ((System.Collections.IEnumerable)abc).GetFirst());
        Assert.Null(((System.Collections.IEnumerable)null).GetFirst());
    }

    [Fact]
    public void K4_WildcardAndBlankEntries()
    {
        // True only when "*" is the first entry.
        Assert.True(new[] { "*", "x" }.GetFirstAll());
        Assert.False(new[] { "x", "*" }.GetFirstAll());
        Assert.Equal(new[] { "a", "", null }, new[] { "a" }.AddEmptyAndNull());
        // A null array still gets the empty and null entries.
        Assert.Equal(new[] { "", null }, ((string[])null).AddEmptyAndNull());
        Assert.Equal(new List<string> { "a", "", null }, new List<string> { "a" }.AddEmptyAndNull());
    }
}
