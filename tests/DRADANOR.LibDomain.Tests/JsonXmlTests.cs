/*
 * Checks the JSON, CSV/TSV, XML, SOAP and HTML-report helpers on strings and small model classes,
 * with one test also writing a CSV file next to the test binaries. Where a reader exists, each
 * test pairs the output helper with it and asserts the exact text, so the expected strings fix
 * separators, quoting, line endings and escaping. Culture-sensitive output is checked by switching
 * CurrentCulture and restoring it in finally.
 */
using Xunit;
using System.Net;
using System.Globalization;
using System.Text.Json;
using System.Xml.Serialization;
using DRADANOR.LibDomain.Consumers;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Tests;

public class JsonXmlTests
{
    public class P { public int Id { get; set; } public string Name { get; set; } }

    [Fact]
    public void J1_JsonOutLenientIn()
    {
        Assert.Equal("{\"Id\":42,\"Name\":\"A\"}", new P { Id = 42, Name = "A" }.GetJson());
        // Property names match regardless of case, so "name" fills Name.
        Assert.Equal("x", "{\"name\":\"x\"}".GetObjectFromJson<P>().Name);
        foreach (var bad in new[] { "abc", "{bad}" }) // not JSON; JSON-looking but broken (caught, logged)
        {
            // Invalid input is expected to yield a new P with default values, not null and not an
            // exception.
            var p = bad.GetObjectFromJson<P>();
            Assert.NotNull(p);
            Assert.Equal((0, null), (p.Id, p.Name));
        }
        // GetObjectFromJsonConvert accepts a JSON number for a string property and keeps the
        // number's text.
        Assert.Equal("42", "{\"Name\":42}".GetObjectFromJsonConvert<P>().Name);
        // issue 17 (28, 17): a number keeps its text; a plain string is written as a string
        Assert.Equal("12345678901234567890", "{\"Name\":12345678901234567890}".GetObjectFromJsonConvert<P>().Name);
        var options = new JsonSerializerOptions { Converters = { new StringJsonConverter() } };
        // The converter writes a string property as an ordinary JSON string; Id is left untouched
        // and serializes as 0.
        Assert.Equal("{\"Id\":0,\"Name\":\"abc\"}", JsonSerializer.Serialize(new P { Name = "abc" }, options));
        Assert.True("{\"a\":1}".IsJson());
        Assert.True("{}".IsJsonValid());
        // IsJson rejects the empty object that IsJsonValid accepts, so the two checks are not
        // interchangeable.
        Assert.False("{}".IsJson());
    }

    [Fact]
    public void J2_AjustJson()
    {
        // Empty arrays and empty objects used as values are rewritten to null.
        Assert.Equal("{\"a\":null,\"b\":null}", "{\"a\":[],\"b\":{}}".AjustJson());
        // Text before the first opening bracket and after its matching closing bracket is cut
        // away.
        Assert.Equal("{\"a\":1}", "xx {\"a\":1} yy".AjustJson());
        // cut to the outer brackets, not to the first '[' found
        Assert.Equal("{\"a\":[1]}", "{\"a\":[1]}\n".AjustJson());
        var resp = ConsumerResp.New(HttpStatusCode.OK, "xx [1,2] yy");
        // On a ConsumerResp the cut is applied in place to ResponseText.
        resp.AjustJson();
        Assert.Equal("[1,2]", resp.ResponseText);
    }

    public class Row { public string Name { get; set; } public int Age { get; set; } }
    public class RowNull { public string Name { get; set; } public int? Score { get; set; } public DayOfWeek Day { get; set; } }

    [Fact]
    public void J3_CsvTsvOfPublicProperties()
    {
        var rows = new List<Row> { new() { Name = "Ana", Age = 30 } };
        // The header is the public property names in declaration order, and rows are joined by
        // "\n" with no trailing newline.
        var csv = CsvHelper<Row>.Serialize(rows);
        var tsv = TsvHelper<Row>.Serialize(rows);
        Assert.Equal("Name,Age\nAna,30", csv);
        Assert.Equal("Name\tAge\nAna\t30", tsv);
        // Each reader must rebuild the same row from its own writer's output.
        foreach (var back in new[] { CsvHelper<Row>.Deserialize(csv), TsvHelper<Row>.Deserialize(tsv) })
            Assert.Equal(("Ana", 30), (Assert.Single(back).Name, back[0].Age));
        // issue 17 (11, 34, 40, 64): CRLF lines, an empty T? and an enum
        var text = "Name,Score,Day\r\nx,,Friday\r\n";
        // The TSV case reuses the CSV text with commas swapped for tabs; an empty field becomes
        // null for int?, and "Friday" parses to the enum member.
        foreach (var back in new[] { CsvHelper<RowNull>.Deserialize(text), TsvHelper<RowNull>.Deserialize(text.Replace(',', '\t')) })
            Assert.Equal(("x", (int?)null, DayOfWeek.Friday), (Assert.Single(back).Name, back[0].Score, back[0].Day));
        // issue 17 (25): a value with a comma, quotes and a line break comes back whole
        var odd = new List<RowNull> { new() { Name = "a,\"b\"\nc" } };
        // In this round trip the writer must encode the value so that the reader restores the
        // comma, the quotes and the line break.
        Assert.Equal("a,\"b\"\nc", Assert.Single(CsvHelper<RowNull>.Deserialize(CsvHelper<RowNull>.Serialize(odd))).Name);
    }

    public class Item { [CsvField] public string Name { get; set; } [CsvField] public double Valor { get; set; } }

    [Fact]
    public void J4_CsvFileOfCsvFieldRecords()
    {
        // The input separates fields with ';' and holds a currency-prefixed number with '.'
        // thousands and a ',' decimal, which must come back as 1234.56.
        var items = new[] { "Name;Valor", "Caneta;R$ 1.234,56" }.GetObjectFromCsv<Item>();
        Assert.Equal(("Caneta", 1234.56), (Assert.Single(items).Name, items[0].Valor));
        var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "j4_items.csv");
        try
        {
            file.SaveFileCsv(items);
            // The writer switches to ',' separators, quotes every field and writes the number with
            // a '.' decimal, so its output differs from the input format.
            Assert.Equal("\"Name\",\"Valor\"\n\"Caneta\",\"1234.56\"", File.ReadAllText(file));
            var back = file.LoadFileCsv<Item>();
            Assert.Equal(("Caneta", 1234.56), (Assert.Single(back).Name, back[0].Valor));
            // A quote inside a value must survive a save followed by a load.
            file.SaveFileCsv(new[] { new Item { Name = "Caneta \"azul\"", Valor = 2 } }); // issue 17 (42)
            Assert.Equal("Caneta \"azul\"", Assert.Single(file.LoadFileCsv<Item>()).Name);
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void J5_XmlPiecesInStrings()
    {
        var xml = "<r id=\"7\"><n>x</n></r>";
        // GetItemXml returns an element's text for n here and an attribute's value for id on the
        // next line.
        Assert.Equal("x", xml.GetItemXml("n"));
        Assert.Equal("7", xml.GetItemXml("id"));
        // true keeps the start and end tags in the result.
        Assert.Equal("<n>x</n>", xml.GetItemTag("<n>", "</n>", true));
        Assert.Equal("<r id=\"7\"></r>", xml.RemItemTag("<n>", "</n>"));
        // A closing tag with no opening tag before it stays in place; only the matched pair is
        // removed.
        Assert.Equal("</n><r id=\"7\"></r>", ("</n>" + xml).RemItemTag("<n>", "</n>"));
        // issue 12 (1): an attribute's value ends at its first closing quote
        Assert.Equal("55", "<pedido num=\"55\" loja=\"SP\"><i/></pedido>".GetItemAtr("num"));
        Assert.Equal("<r><n>x</n></r>", xml.DelItemXml("id"));
        // PutItemXml replaces the value of an existing element, and the next line shows it
        // appending a new element when the name is absent.
        Assert.Equal("<a>1</a><b>9</b>", "<a>1</a><b>2</b>".PutItemXml("b", 9, true));
        Assert.Equal("<a>1</a><c>9</c>", "<a>1</a>".PutItemXml("c", 9, true));
        var dict = "<a>1</a><b>2</b>".XmlToDict();
        Assert.Equal(new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" }, dict);
        // ToItemXml rebuilds the same text, so the dictionary keeps the element order.
        Assert.Equal("<a>1</a><b>2</b>", dict.ToItemXml());
    }

    [Fact]
    public void J6_EscapeXmlText()
    {
        var enc = "a<b & 'c'".EncodeXml();
        // Apostrophes are encoded too, as &apos;.
        Assert.Equal("a&lt;b &amp; &apos;c&apos;", enc);
        Assert.Equal("a<b & 'c'", enc.DecodeXml());
        // Text that already holds an entity round trips, so the ampersand in "&lt;" is itself
        // encoded and then decoded back.
        Assert.Equal("use &lt; for <", "use &lt; for <".EncodeXml().DecodeXml()); // issue 12 (2)
    }

    [XmlRoot("Pedido")]
    public class XP
    {
        [XmlAttribute("id")] public int Id { get; set; }
        [XmlElement("Item")] public List<XI> Items { get; set; }
    }

    [XmlRoot("Item")]
    public class XI { [XmlAttribute("cod")] public string Cod { get; set; } }

    [XmlRoot("Nota")]
    public class XN
    {
        [XmlAttribute("obs")] public string Obs { get; set; }
        [XmlAttribute("valor")] public decimal Valor { get; set; }
        [XmlElement("Data")] public string Data { get; set; }
    }

    [Fact]
    public void J7_ModelXmlFromAttributes()
    {
        var xp = new XP { Id = 9, Items = new List<XI> { new() { Cod = "1" } } };
        // Attributes go on the root tag, each child element sits on its own line between "\n"
        // separators, and an element without content is self-closing.
        Assert.Equal("<Pedido id=\"9\">\n<Item cod=\"1\"/>\n</Pedido>", xp.GetModelXml());
        Assert.Equal("Pedido", xp.GetXmlRoot());
        // A class without [XmlRoot] gives null.
        Assert.Null(new P().GetModelXml());
        // issue 17 (39, 45, 43): escaped attribute, dot decimal under pt-BR, plain element kept
        var old = CultureInfo.CurrentCulture;
        try
        {
            // pt-BR uses ',' as its decimal separator, so the expected "1.5" shows the value is
            // written independently of culture.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            // Inside attributes both '&' and '"' are escaped; element text escapes '<'.
            Assert.Equal("<Nota obs=\"a&amp;&quot;b\" valor=\"1.5\">\n<Data>x&lt;y</Data>\n</Nota>",
                new XN { Obs = "a&\"b", Valor = 1.5m, Data = "x<y" }.GetModelXml());
        }
        finally { CultureInfo.CurrentCulture = old; }
    }

    public class Envelope { public Body Body { get; set; } }
    public class Body { public string X { get; set; } }

    [Fact]
    public void J8_SoapEnvelopes()
    {
        const string ns = "xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"";
        // Envelope and Body get the soap prefix and the root gets the namespace declaration; inner
        // elements are left untouched.
        var soap = "<Envelope><Body><X/></Body></Envelope>".GetEnvelopeIn();
        Assert.Equal($"<soap:Envelope {ns}><soap:Body><X/></soap:Body></soap:Envelope>", soap);
        // GetEnvelopeOut removes the prefixes but keeps the declaration.
        Assert.Equal($"<Envelope {ns}><Body><X/></Body></Envelope>", soap.GetEnvelopeOut());
        // Prefixes of any name, such as SOAP-ENV and NS1, are stripped from the tags.
        Assert.Equal("<Body><X/></Body>", "<SOAP-ENV:Body><NS1:X/></SOAP-ENV:Body>".GetEnvelopeRem());
        // The XML declaration is removed and the rest is kept as written.
        Assert.Equal("<a><b /></a>", "<?xml version=\"1.0\"?><a><b /></a>".RemoveTagXml());

        var env = new Envelope { Body = new Body { X = "1" } };
        // GetObjToXml produces a soap-prefixed envelope, and GetXmlToObj reads the object back
        // from it.
        var xml = env.GetObjToXml();
        Assert.Contains("<soap:Body>", xml);
        Assert.Equal("1", xml.GetXmlToObj<Envelope>().Body.X);
        // The envelope helpers must complete the same round trip.
        Assert.Equal("1", env.GetEnvelopeXml().GetEnvelopeObj<Envelope>().Body.X);
    }

    public class R : IReportEnt
    {
        [ReportEnt("Nome")] public string Name { get; set; }
        [ReportEnt("Idade")] public int Age { get; set; }
    }

    public class RPlain : IReportEnt { public string Name { get; set; } }

    [Fact]
    public void J9_HtmlTableOfList()
    {
        // Column titles come from the [ReportEnt] names in declaration order; header and body rows
        // sit in thead and tbody, joined by "\n".
        Assert.Equal("<table>\n<thead>\n<tr><th>Nome</th><th>Idade</th></tr>\n</thead>\n<tbody>\n<tr><td>Ana</td><td>30</td></tr>\n</tbody>\n</table>",
            new[] { new R { Name = "Ana", Age = 30 } }.GetReport());
        // no [ReportEnt]: every property, titled with its name; null → empty cell
        Assert.Contains("<tr><th>Name</th></tr>", new[] { new RPlain() }.GetReport());
        Assert.Contains("<tr><td></td></tr>", new[] { new RPlain() }.GetReport());
        // Cell text is HTML-escaped.
        Assert.Contains("<tr><td>a&lt;b&gt;</td></tr>", new[] { new RPlain { Name = "a<b>" } }.GetReport()); // issue 17 (4)
    }
}
