/*
 * Attribute holds a tag name, text value and prompt, each starting as an empty string rather than
 * null. AttributeCollection keys attributes by TagName, so they can be looked up by tag.
 */
using System.Collections.ObjectModel;

namespace Telderel.CAD.Cabinet
{
    public class Attribute
    {
        private string _tagName = string.Empty;
        private string _textString = string.Empty;
        private string _prompt = string.Empty;

        public Attribute()
        {
        }

        public string TagName
        {
            get { return _tagName; }
            set { _tagName = value; }
        }

        public string TextString
        {
            get { return _textString; }
            set { _textString = value; }
        }

        public string Prompt
        {
            get { return _prompt; }
            set { _prompt = value; }
        }
    }

    public class AttributeCollection : KeyedCollection<string, Attribute>
    {
        /// <summary>
        /// Tags compare ignoring case, so "WIDTH" and "width" are one key, and adding both throws.
        /// </summary>
        public AttributeCollection() : base(System.StringComparer.InvariantCultureIgnoreCase)
        {
        }

        protected override string GetKeyForItem(Attribute attribute)
        {
            return attribute.TagName;
        }
    }
}
