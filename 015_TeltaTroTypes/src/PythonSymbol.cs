/*
 * Holds a Python symbol's text, stub and instance flag, and compares symbols by their Text alone,
 * so collections using the comparer treat two symbols with the same Text as one.
 */
using System;
using System.Collections.Generic;

namespace TeltaTro.Types
{
    [Serializable]
    public class PythonSymbolImpl : IPythonSymbol
    {
        public PythonSymbolImpl(string text, string stub, bool isInstance)
        {
            Text = text;
            Stub = stub;
            IsInstance = isInstance;
            // Description starts empty rather than null; only code in this assembly can change it
            // later.
            Description = "";
        }
        public string Text { get; private set; }
        public string Stub { get; private set; }

        public string Description { get; internal set; }

        public bool IsInstance { get; private set; }
    }

    class PythonSymbolEqualityComparer : IEqualityComparer<IPythonSymbol>
    {
        public bool Equals(IPythonSymbol a1, IPythonSymbol a2)
        {
            if (a1 == null && a2 == null)
            {
                return true;
            }

            if (a1 == null || a2 == null)
            {
                return false;
            }

            if (a1.Text == a2.Text)
            {
                return true;
            }

            return false;
        }

        public int GetHashCode(IPythonSymbol ai)
        {
            // When Text is null, the hash falls back to the symbol object's own hash.
            if (ai.Text == null)
            {
                return ai.GetHashCode();
            }
            return ai.Text.GetHashCode();
        }
    }
}
