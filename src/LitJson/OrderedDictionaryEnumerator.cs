/*
 * Adapts a generic enumerator of string-keyed JsonData pairs to the non-generic
 * IDictionaryEnumerator interface, so the pairs are walked in the wrapped enumerator's order.
 * Every member forwards to that enumerator, and reads are meaningful only after MoveNext returns
 * true.
 */
namespace LitJson
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal class OrderedDictionaryEnumerator : IDictionaryEnumerator
    {
        private IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;

        public OrderedDictionaryEnumerator(IEnumerator<KeyValuePair<string, JsonData>> enumerator)
        {
            list_enumerator = enumerator;
        }

        public object Current
        {
            get{ return Entry;}
        }

        public DictionaryEntry Entry
        {
            get
            {
                KeyValuePair<string, JsonData> curr = list_enumerator.Current;
                // Builds a fresh DictionaryEntry on each read, and Current returns it boxed as an
                // object.
                return new DictionaryEntry(curr.Key, curr.Value);
            }
        }

        public object Key
        {
            get{ return list_enumerator.Current.Key;}
        }

        public object Value
        {
            get{ return list_enumerator.Current.Value;}
        }

        public bool MoveNext()
        {
            return list_enumerator.MoveNext();
        }

        public void Reset()
        {
            list_enumerator.Reset();
        }
    }

}
