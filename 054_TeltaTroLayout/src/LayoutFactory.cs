using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;


using System.Windows.Forms;

using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Geometry;

namespace TeltaTro.Layout
{
	/// <summary>
	/// LayoutFactory
	/// <para>
	/// This class is used to create a layout object.
	/// </para>
	/// </summary>
	public sealed class LayoutFactory : CollectionBase
	{
        #region public methods

        /// <summary>
        /// CreateEmptyLayout
        /// <para>
        /// This method is used to create an empty layout().
        /// </para>
        /// </summary>
        /// <param name="size">Size
        /// <para>
        /// The size of the view area of the layout.
        /// </para>
        /// </param>
        /// <returns>Layout.
        /// <para>
        /// An empty layout based on the arguments passed in.
        /// </para>
        /// </returns>
        public Layout CreateEmptyLayout(Size size, ILayoutPortCollection iportCollection)
        {
            // Delegates with no name, alias or margins, so the layout is created as a temporary
            // table and cannot be saved; the port collection is passed through unchanged.
            return CreateEmptyLayout(null, null, size, new Margins(0,0,0,0), iportCollection);
        }

        /// <summary>
        /// CreateEmptyLayout
        /// <para>
        /// This method is used to create an empty layout().
        /// </para>
        /// </summary>
        /// <param name="size">Size
        /// <para>
        /// The size of the view area of the layout.
        /// </para>
        /// </param>
        /// <returns>Layout.
        /// <para>
        /// An empty layout based on the arguments passed in.
        /// </para>
        /// </returns>
        public Layout CreateEmptyLayout(Size size)
        {
            // Same as the overload above but with no port collection, so the layout starts without
            // frames and every LayoutFeature on it reports IsFrame as false.
            return CreateEmptyLayout(null, null, size, new Margins(0,0,0,0), null);
        }
        /// <summary>
        /// CreateEmptyLayout
        /// <para>
        /// This method is used to create an empty layout().
        /// </para>
        /// <para>
        /// Margins are only used to support Printing; if you are not using the Printing
        /// APIs to print on Windows you can ignore the margins parameter and pass in 
        /// new Margins(0,0,0,0)
        /// </para>
        /// </summary>
        /// <param name="name">Name for the underlying layout table.
        /// If this is null then the layout will be created as a temporary
        /// table and will not be saveable using the Save method</param>
        /// <param name="size">Size
        /// <para>
        /// The size of the view area of the layout.
        /// </para>
        /// </param>
        /// <returns>Layout.
        /// <para>
        /// An empty layout based on the arguments passed in.
        /// </para>
        /// </returns>
        public Layout CreateEmptyLayout(string name, string alias, Size size, Margins margins, ILayoutPortCollection iportCollection)
        {
            // Passes IntPtr.Zero as the handle; callers that need a window handle must use the
            // six-argument overload.
            return CreateEmptyLayout(name, alias, IntPtr.Zero, size, margins, iportCollection);
        }
        /// <summary>
        /// CreateEmptyLayout Part 2
        /// <para>
        /// This method is used to create an empty layout().
        /// </para>
        /// <para>
        /// Margins are only used to support Printing; if you are not using the Printing
        /// APIs to print on Windows you can ignore the margins parameter and pass in 
        /// new Margins(0,0,0,0)
        /// </para>
        /// </summary>
        /// <param name="name">Name for the underlying layout table.
        /// If this is null then the layout will be created as a temporary
        /// table and will not be saveable using the Save method</param>
        /// <param name="handle">handle</param>
        /// <param name="size">Size
        /// <para>
        /// The size of the view area of the layout.
        /// </para>
        /// </param>
        /// <returns>Layout.
        /// <para>
        /// An empty layout based on the arguments passed in.
        /// </para>
        /// </returns>
        public Layout CreateEmptyLayout(string name, string alias, IntPtr handle, Size size, Margins margins, ILayoutPortCollection iportCollection)
        {
            // The factory passes itself to the new layout, so the layout can refer back to the
            // collection that owns it.
            Layout layout = new Layout(name, alias, handle, size, margins, this, 
                                            iportCollection);

            // Inserting at Count appends, so layouts keep creation order and integer indexes of
            // earlier layouts do not shift.
            List.Insert(Count, layout);
            return layout;
        }

        /// <summary>
        /// Count
        /// </summary>
        public int Count
        {
            get
            {
                return base.Count;
            }
        }

        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            // Always removes index 0 and counts down from the starting size, so the loop never
            // indexes past the shrinking list; each removal also releases that layout's resources.
            for (int i = List.Count; i > 0; i--)
            {
                Remove(this[0]);
            }
        }

        /// <summary>
        /// Layout
        /// </summary>
        public Layout this[int index]
        {
            get
            {
                return (Layout)List[index];
            }
        }

        /// <summary>
        /// Layout by alias
        /// </summary>
        public Layout this[string index]
        {
            get
            {
                // Alias matching ignores case, and the first match in creation order wins if two
                // layouts share an alias; an unmatched alias returns null rather than throwing.
                foreach (Object o in List)
                {
                    Layout l = o as Layout;
                    if (l != null && 
                        string.Compare(l.Alias, index, true)==0)
                        return l;
                }
                return null;
            }
        }
        /// <summary>
        /// Remove
        /// </summary>
        public void Remove(Layout layout)
        {
            if (layout == null)
            {
                throw new ArgumentNullException();
            }
            // The layout leaves the list before its resources are released, so it can no longer be
            // reached through the factory once it is torn down.
            List.Remove(layout);
            layout.ReleaseResources();
            
        }
        #endregion
    }
}
