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
        /// The JSON is built by hand; each value is escaped, and a null one is written as "".
        /// </summary>
        public override string ToString()
        {
            return 
                "{" +
                $"\"Ent\":{(this.Ent ?? "").GetJson()}," +
                $"\"Key\":{(this.Key ?? "").GetJson()}," +
                $"\"Atr\":{(this.Atr ?? "").GetJson()}," +
                $"\"Old\":{(this.Old ?? "").GetJson()}," +
                $"\"New\":{(this.New ?? "").GetJson()}" +
                "}";
        }
    }
}
