namespace Common
{
    /// <summary>
    /// A value shown as text, with a flag whether the value behind it is valid.
    /// </summary>
    public class StringObject
    {
        public string Text;
        public bool IsValid;

        public StringObject(string text) : this(text, true)
        {
        }

        public StringObject(string text, bool isValid)
        {
            Text = text;
            IsValid = isValid;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
