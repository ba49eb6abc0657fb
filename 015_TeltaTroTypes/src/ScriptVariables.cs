/*
 * Keeps a script's ordered list of variables in an observable collection and exposes it read-only
 * by index. It also offers methods to add a variable, remove one by name, reorder and replace the
 * whole set. Add and Remove set the owning script's IsModified flag. Set builds a fresh instance
 * from copies, assigns it to the script and then disposes the collection the script held before,
 * which in turn disposes each of its variables. Each variable is created with the same script
 * reference as this collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TeltaTro.Types
{
    /// <summary>
    /// Contains the variables for a script.
    /// </summary>
    internal class ScriptVariables : CrossAppDomainObject, IScriptVariables
    {
        /// <summary>
        /// Not serialized; this is the owner whose IsModified flag and Variables property this
        /// collection updates.
        /// </summary>
        [NonSerialized]
        private TeltaTroScript _script;
        [NonSerialized]
        private ObservableCollectionEx<IScriptVariable> _internalCollection;
        internal ScriptVariables(TeltaTroScript script)
        {
            _script = script;
            _internalCollection = new ObservableCollectionEx<IScriptVariable>();
        }

        internal ObservableCollectionEx<IScriptVariable> InternalCollection 
        { 
            get { return _internalCollection; } 
        }

        /// <summary>
        /// A private strongly-typed enumerator shared by both explicit GetEnumerator
        /// implementations, so callers reach it only through the interfaces.
        /// </summary>
        private IEnumerator<IScriptVariable> GetEnumerator()
        {
            return InternalCollection.GetEnumerator();
        }

        /// <summary>
        /// Explicit interface implementation for non-generic interface.
        /// </summary>
        /// <returns>IEnumerator interface enumerator.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator(); // this would call the GetEnumerator() above which is a strongly-typed version.
        }

        #region IReadOnlyCollection<IScriptVariable> Members

        public int Count
        {
            get { return InternalCollection.Count; }
        }

        #endregion

        #region IReadOnlyList<IScriptVariable> Members

        /// <summary>
        /// Reachable only through an IReadOnlyList&lt;IScriptVariable&gt; reference; range checks
        /// on the index are left to the inner collection.
        /// </summary>
        IScriptVariable IReadOnlyList<IScriptVariable>.this[int index]
        {
            get { return InternalCollection[index]; }
        }

        #endregion

        /// <summary>
        /// Every argument is optional, so Add() creates a nameless String variable. Names are not
        /// checked for duplicates, and the new variable is appended at the end.
        /// </summary>
        public IScriptVariable Add(string name = null, string prompt = null, ScriptVariableType type = ScriptVariableType.String)
        {
            var @var = new ScriptVariable(_script) { Name = name, Prompt = prompt, Type = type };
            InternalCollection.Add(@var);
            _script.IsModified = true;
            return @var;
        }

        /// <summary>
        /// Names are compared with ordinal, case-sensitive string equality, and only the first
        /// match is removed. Returning right after the removal keeps the loop from continuing over
        /// the changed collection. When nothing matches, it gives false and leaves IsModified
        /// untouched.
        /// </summary>
        public bool Remove(string name)
        {
            foreach (var scriptVariable in InternalCollection)
            {
                if (scriptVariable.Name == name)
                {
                    InternalCollection.Remove(scriptVariable);
                    _script.IsModified = true;
                    return true;
                }
            }
            return false;
        }

        #region IEnumerable<IScriptVariable> Members

        IEnumerator<IScriptVariable> IEnumerable<IScriptVariable>.GetEnumerator()
        {
            return GetEnumerator(); // this would call the GetEnumerator() above which is a strongly-typed version.
        }

        #endregion

        /// <summary>
        /// Moves the item before its predecessor by removing and reinserting it; an index of 0 or
        /// below does nothing. Example: with [a, b, c], MoveUp(2) removes c and inserts it at 1,
        /// giving [a, c, b].
        /// </summary>
        public void MoveUp(int index)
        {
            if (index > 0)
            {
                var variable = InternalCollection[index];
                InternalCollection.RemoveAt(index);
                InternalCollection.Insert(index - 1, variable);
            }
        }

        /// <summary>
        /// The index must lie between 0 and Count - 2, so the last item or a negative index is
        /// ignored. Example: with Count 3, MoveDown(1) turns [a, b, c] into [a, c, b], while
        /// MoveDown(2) does nothing.
        /// </summary>
        public void MoveDown(int index)
        {
            if (index >= 0 && index < InternalCollection.Count - 1)
            {
                var variable = InternalCollection[index];
                InternalCollection.RemoveAt(index);
                InternalCollection.Insert(index + 1, variable);
            }
        }

        /// <summary>
        /// Copies name, prompt, type, help text, both expressions and all properties of each source
        /// variable into new objects. Value and IsNew are not carried over.
        /// </summary>
        public void Set(IEnumerable<IScriptVariable> variables)
        {
            var newVars = new ScriptVariables(_script);
            int i = 0;
            foreach (var variable in variables)
            {
                var newVar = newVars.Add(variable.Name, variable.Prompt, variable.Type);
                newVar.HelpText = variable.HelpText;
                newVar.DefaultValueExpr = variable.DefaultValueExpr;
                newVar.ValuesExpr = variable.ValuesExpr;
                foreach (var x in variable.Properties)
                {
                    newVar.Properties.Add(x.Key, x.Value);
                }
                i++;
            }
            // The script is pointed at the new set before the old one is disposed. Because the
            // copies are new objects, disposing the old set and its variables does not touch them.
            var oldVars = _script.Variables;
            _script.Variables = newVars;
            (oldVars as IDisposable)?.Dispose();
        }


        private bool _disposed;
        /// <summary>
        /// The _disposed flag makes repeat calls no-ops. The finally block marks the object
        /// disposed and calls the base even if one variable's Dispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            try
            {
                if (disposing)
                {
                    // Get rid of managed resources.
                    foreach (var scriptVariable in InternalCollection)
                    {
                        (scriptVariable as IDisposable)?.Dispose();
                    }
                    InternalCollection.Clear();
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }
}
