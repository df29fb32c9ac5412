// Stand-in for a Firebase Analytics event parameter: a name with a number or a text.
namespace Belritia.Analytics
{
    public class FirebaseParameters
    {
        public string Name { get; private set; }
        public object Value { get; private set; }

        public FirebaseParameters(string name, long value)
        {
            Name = name;
            Value = value;
        }

        public FirebaseParameters(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public override string ToString()
        {
            return Name + "=" + Value;
        }
    }
}
