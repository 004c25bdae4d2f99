namespace DRADANOR.LibDomain.Extensions
{
    public class ObjectCompareModel
    {
        public string Ent { get; set; }
        public string Key { get; set; }
        public string Atr { get; set; }
        public string Old { get; set; }
        public string New { get; set; }

        /// <summary>
        /// The JSON is built by hand without escaping, so a quote inside a value breaks the output.
        /// </summary>
        public override string ToString()
        {
            return 
                "{" +
                $"\"Ent\":\"{this.Ent}\"," +
                $"\"Key\":\"{this.Key}\"," +
                $"\"Atr\":\"{this.Atr}\"," +
                $"\"Old\":\"{this.Old}\"," +
                $"\"New\":\"{this.New}\"" +
                "}";
        }
    }
}
