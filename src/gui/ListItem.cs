namespace org.fentetix.client.gui
{
    /// <summary>
    /// One entry of a C1Combo list: Text is shown, Value is the SelectedValue.
    /// </summary>
    public class ListItem
    {
        private readonly string myText;
        private readonly string myValue;

        public ListItem(string text, string value)
        {
            myText = text;
            myValue = value;
        }

        public string Text
        {
            get { return myText; }
        }

        public string Value
        {
            get { return myValue; }
        }

        public override string ToString()
        {
            return myText;
        }
    }
}
