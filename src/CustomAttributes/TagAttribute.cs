/*
 * Defines an attribute that holds one string, set by the constructor and exposed read-only through
 * Value.
 */
using System;

namespace CustomAttributes
{
    internal class TagAttribute : Attribute
    {
        private string value;

        public TagAttribute(string value)
        {
            this.value = value;
        }

        public string Value
        {
            get
            {
                return value;
            }
        }
    }
}
