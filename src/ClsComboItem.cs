/*
 * Pairs a display text with a data object and an optional index, all fixed at construction;
 * ToString returns the text, so anything that formats the item with ToString shows that text.
 */
using System;

namespace ZENVATRA
{
    public class ClsComboItem
    {
        string itemText = "";
        private object itemData;
        private int itemIndex;

        public string Text { get { return itemText; } }

        public object Data { get { return itemData; } }

        public int Index { get { return itemIndex; } }

        public ClsComboItem(string text, object data, int index = 0)
        {
            itemText = text;
            itemData = data;
            itemIndex = index;
        }

        public override string ToString()
        {
            return itemText;
        }

    }
}
