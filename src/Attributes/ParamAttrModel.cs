namespace DRADANOR.LibDomain.Attributes
{
    /// <summary>
    /// One request parameter: name, where it goes (ParamHttpType Par: query, Sub: path segment),
    /// order and value.
    /// </summary>
    public class ParamAttrModel
    {
        public string Name { get; set; }
        public ParamHttpType Type { get; set; }
        public int Order { get; set; }
        public object Value { get; set; }
    }
}
