/*
 * Holds a named entry with a label and the ObjectCreator it belongs to. Only code in the same
 * assembly can set Name, and no setter checks its value.
 */
namespace App.Export
{
    internal class FormNode
    {
        private string name;
        private string label;
        private ObjectCreator parent;

        public string Name
        {
            get { return name; }
            internal set { name = value; }
        }

        internal string Label
        {
            get { return label; }
            set { label = value; }
        }

        internal ObjectCreator Parent
        {
            get { return parent; }
            set { parent = value; }
        }
    }
}
