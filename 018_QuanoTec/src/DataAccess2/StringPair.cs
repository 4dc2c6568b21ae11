/*
 * Serializable pair of strings, read and written only through Get/Set method pairs, with no checks
 * on the values.
 */
using System;

namespace DataAccess2
{
    [Serializable]
    internal class StringPair
    {
        private string _first;
        private string _second;

        internal string GetFirst() { return _first; }
        internal void SetFirst(string value) { _first = value; }

        internal string GetSecond() { return _second; }
        internal void SetSecond(string value) { _second = value; }
    }
}
