using System;
using System.Collections.Generic;

namespace BRATALOR.Utility.Tree
{
    /// <summary>
    /// A tree node with a text, a value and its child trees in order.
    /// </summary>
    public class TreeSet
    {
        public TreeSet(String text, String value)
        {
            Text = text;
            Value = value;
        }

        public String Text { get; private set; }
        public String Value { get; private set; }
        public List<TreeSet> Children { get; } = new List<TreeSet>();
    }
}
