using System;
using System.Windows.Forms;
using System.ComponentModel;
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Tree view listing the available coordinate systems grouped by category.
    /// </summary>
    public class CoordSysTreeView : System.Windows.Forms.TreeView
    {
        #region Data Members
        //
        // Data members
        //
        private CoordSysFactory _csysFactory;
        /// <summary>
        /// Becomes true on the first fill and is never reset, so the tree is built at most once
        /// unless the factory is replaced.
        /// </summary>
        private bool _initialized;
        #endregion

        #region Constructors
        //
        // Constructors
        //
        /// <summary>
        /// constructor
        /// </summary>
        public CoordSysTreeView()
        {
        }
        /// <summary>
        /// constructor
        /// </summary>
        public CoordSysTreeView(CoordSysFactory csysFactory)
            : this()
        {
            CoordSysFactory = csysFactory;
        }
        #endregion

        #region Properties
        //
        // Properties
        //
        /// <summary>
        /// Set the CoordSysFactory object used to build the tree.
        /// If no CoordSysFactory is set, a default factory will be created (assuming this
        /// component is hosted in TeltaTro Pro).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CoordSysFactory CoordSysFactory
        {
            // Write-only. Null throws. If the tree is already filled it is rebuilt at once from
            // the new factory; otherwise filling waits for handle creation or for SelectedCoordSys
            // to be set.
            set
            {
                if(value == null)
                    throw(new ArgumentNullException());
                _csysFactory = value;
                if(_initialized)
                    Initialize();
            }
        }
        /// <summary>
        /// Get the selected node's CoordSysInfo object
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CoordSysInfo SelectedCoordSysInfo
        {
            get 
            {
                // Category nodes carry no Tag, so selecting a category yields null here.
                if(SelectedNode != null)
                    return (CoordSysInfo)SelectedNode.Tag;
                return null;
            }
        }
        /// <summary>
        /// Get/set the selected node's CoordSys object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CoordSys SelectedCoordSys
        {
            get 
            {
                if(!_initialized)
                    return null;
                if(SelectedCoordSysInfo != null)
                    return SelectedCoordSysInfo.CoordSys;
                return null;
            }
            set 
            {
                // Null clears the selection without forcing the tree to be filled.
                if(value == null)
                {
                    SelectedNode = null;
                    return;
                }

                // Setting a selection fills the tree even before a window handle exists.
                if(!_initialized)
                    Initialize();
                //
                // Search for exact match
                // Also look for fuzzy match (casemap names are different but mappings and parameters are same)
                //
                TreeNode fuzzy = null;
                // An exact match anywhere in the tree wins over an equivalent one found earlier.
                TreeNode found = FindCoordSys(Nodes, value, ref fuzzy);
                if(found != null)
                {
                    SelectedNode = found;
                    return;
                }
                if(fuzzy != null)
                {
                    SelectedNode = fuzzy;
                    return;
                }
                // Thrown when neither an exact nor an equivalent entry is in the tree.
                throw(new ArgumentOutOfRangeException()); // Coordsys not in tree
                
            }
        }
        
        /// <summary>
        /// Get the objects collection
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new TreeNodeCollection Nodes
        {
            get 
            {
                return base.Nodes;
            }
        }
        #endregion

        #region Overrides
        //
        // Overrides
        //

        /// <summary>
        /// Overridden OnHandleCreate.  The tree doesn't get populated until a window is created.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The tree is filled only on the first handle creation; a recreated handle keeps the
            // existing nodes.
            if(!_initialized)
                Initialize();
        }
        /// <summary>
        /// Cleanup
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose (disposing);
        }
        #endregion

        #region GUI functions
        private bool CoordSysFactoryIsEmpty(CoordSysFactory csysFactory)
        {
            // Uses a fresh enumerator and checks only whether it yields a first item.
            return (!csysFactory.GetCoordSysInfoEnumerator().MoveNext());
        }
        /// <summary>
        /// Searches the tree for a specified CoordSys.  Returns the node representing it, or null if not found.
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="csys"></param>
        /// <param name="fuzzy">returns a 'mapping alias' match. Will return null if there is an exact match</param>
        /// <returns></returns>
        private TreeNode FindCoordSys(TreeNodeCollection nodes, CoordSys csys, ref TreeNode fuzzy)
        {
            foreach(TreeNode node in nodes)
            {
                if(node.Tag != null)
                {
                    CoordSysInfo info = node.Tag as CoordSysInfo;
                    if(info != null && info.CoordSys == csys)
                        return node;
                    // Only the first equivalent node in tree order is kept. The search still
                    // continues, looking for an exact match.
                    if(info != null && fuzzy == null && info.CoordSys.Equivalent(csys, true))
                        fuzzy = node;
                }
                if(node.GetNodeCount(false) > 0)
                {
                    TreeNode exact = FindCoordSys(node.Nodes, csys, ref fuzzy);
                    if(exact != null)
                        return exact;
                }
            }
            return null;
        }
        /// <summary>
        /// Initializes the tree.  If a user has not already supplied a CoordSysFactory object, this will create one from Session.CoordSysFactory.
        /// </summary>
        private void Initialize()
        {
            // The flag is set before filling, so Initialize is never entered twice.
            _initialized = true;
            Cursor.Current = Cursors.WaitCursor;
            if(_csysFactory == null)
            {
                // With no factory supplied, the shared session factory is used. Its default
                // projection file is loaded only when the factory holds no entries.
                if(CoordSysFactoryIsEmpty(TeltaTro.Engine.Session.Current.CoordSysFactory))
                    TeltaTro.Engine.Session.Current.CoordSysFactory.LoadDefaultProjectionFile();
                _csysFactory = TeltaTro.Engine.Session.Current.CoordSysFactory;
            }
            FillTree();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Fills the tree
        /// </summary>
        private void FillTree()
        {
            Nodes.Clear();
            // There are two passes. The first lists categories in order of first appearance
            // without duplicates; the second adds each info under its category. Categories A, B, A
            // give node A with two children and node B with one.
            System.Collections.ArrayList categories = new System.Collections.ArrayList();
            System.Collections.ArrayList infos = new System.Collections.ArrayList();
            CoordSysInfoEnumerator csysEnum = _csysFactory.GetCoordSysInfoEnumerator();
            while(csysEnum.MoveNext())
            {
                CoordSysInfo info = csysEnum.Current;
                infos.Add(info);
                if(!categories.Contains(info.Category))
                    categories.Add(info.Category);
            }

            foreach(object o in categories)
            {
                string category = o as string;
                TreeNode node = Nodes.Add(category);
                foreach(object o2 in infos)
                {
                    CoordSysInfo info = o2 as CoordSysInfo;
                    if(category == info.Category)
                        node.Nodes.Add(info.Name).Tag = info;
                }
            }
        }
        #endregion

    }
}
