namespace FenreLor.Core.Helpers
{
    /// <summary>
    /// A named option whose value is kept as text.
    /// </summary>
    public class Property
    {
        public Property(string value, string name)
        {
            Value = value;
            Name = name;
        }

        public string Value { get; set; }
        public string Name { get; set; }

        public string PropertyToString()
        {
            return Name + " : " + Value;
        }
    }
}
