/*
 * Contract for the application object: it exposes the main form and the window and menu managers,
 * starts and disposes the application, registers controllers, and runs undo and redo, with peeks
 * at the next records and removal of a view's records.
 */
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework {

    public interface IApplication {

        IApplicationForm ApplicationForm { get; }
        IWindowManager WindowManager { get; }
        IMenuManager MenuManager { get; }
        
        bool UndoSystemIsOn { get; set; }
        
        void Start();
        void Dispose();
        void Unregister(Controller controller);
        void Register(Controller controller);
        
        void Undo();
        void Redo();
        void RemoveUndoRecords(IDocumentView view);
        IUndoRecord NextUndoRecord { get; }
        IUndoRecord NextRedoRecord { get; }
     }

}
