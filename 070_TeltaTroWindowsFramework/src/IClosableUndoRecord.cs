/*
 * An undo record that can be disposed and announces when it is closing.
 */
using System;

namespace TeltaTro.Windows.Framework
{
    public interface IClosableUndoRecord : IUndoRecord, System.IDisposable
    {
        event EventHandler Closing;
             
    }
}
