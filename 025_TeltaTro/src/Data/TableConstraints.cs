#region using directives

using System;

using TeltaTro.Engine;
using TeltaTro.Geometry;

#endregion

namespace TeltaTro.Data
{
    /// <summary>
    /// A constraint object which persists while the Table remains open. This object
    /// will not link to tables stored in memory.
    /// </summary>

    public class Constraint : IDisposable
    {
        #region members

        private bool m_bIsValid;
        /// <summary>
        /// The table to which the constraint applies.
        /// </summary>
        protected Table m_Tab;

        #endregion members

        /// <summary>
        /// This constructor links the constraint to a <see cref="Table"/>
        /// </summary>
        ///<param name="tab">The Table object for which the constraint is applied.</param>
        public Constraint(Table tab)
        {
            // The constraint subscribes to the table's closing event so that it disposes itself
            // when the table closes.
            m_Tab = tab;
            m_Tab.TableIsClosingEvent += new TableIsClosingEventHandler(OnTableIsClosing);
            m_bIsValid = true;
        }

        #region IDisposable Members

        /// <summary>
        /// Gets a value indicating whether the Constraint is still valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return m_bIsValid;
            }
        }

        /// <summary>
        /// Invalidates the Constraint
        /// </summary>
        public void Dispose()
        {
            // Dispose is idempotent. Release and unsubscribing happen only on the first call.
            if (m_bIsValid)
            {
                // The subclass frees its native constraint before the event handler is removed and
                // the constraint is marked invalid.
                InternalTableIsClosing();
                m_Tab.TableIsClosingEvent -= new TableIsClosingEventHandler(OnTableIsClosing);
                m_bIsValid = false;
            }
            GC.SuppressFinalize(this);            
        }

        /// <summary>
        /// Called when when the table is closing and set IsValid to false
        /// if necessary this function should be overriden
        /// </summary>
        protected virtual void InternalTableIsClosing()
        {
            //doing nothing but should be overriden if you need to free some memory
        }
        /// <summary>
        /// Called when the associated table is closing or being closed
        /// and set IsValid to false calling InternalTableClosing first.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTableIsClosing(object sender, TableIsClosingEventArgs e)
        {
            // The only case that throws is a sender that is neither a Table nor this constraint's
            // table.
            if (!(sender is Table) && m_Tab != sender)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.ClosedTable"));

            Dispose();
        }

        #endregion
    }

    /// <summary>
    /// Allows a table's view of features to be restricted to those 
    /// intersecting a specified bounding rectangle.
    /// </summary>
    public sealed class BoundsConstraint : Constraint
    {
        private DataAccessWrapper.mMIMBRConstraint m_Constraint;

        private CoordSys m_Csys;

        /// <summary>
        /// Create a BoundsConstraint linked to the specified
        /// <see cref="Table"/>.
        /// </summary>
        /// <param name="tab">The Table object to constrain.</param>
        public BoundsConstraint(Table tab)
            :base(tab)
        {
            //From the internal table we dont get access to the CoordSys so we get
            //the first geometry column we encounter
            foreach (Column col in tab.TableInfo.Columns)
            {
                // The bounds are kept in the coordinate system of the first geometry column. Any
                // other geometry columns are ignored.
                GeometryColumn gcol =  col as GeometryColumn;
                if(null != gcol)
                {
                    m_Csys = gcol.CoordSys;
                    break;
                }
            }

            // A table with no geometry column, or a first geometry column without a coordinate
            // system, cannot take a bounds constraint.
            if (m_Csys == null)
            {
                Dispose();
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.NoGeometryColumn"));
            }
            

            m_Constraint = new DataAccessWrapper.mMIMBRConstraint(tab.InternalTable);
        }

        /// <summary>
        /// Set the bounds of the constraint. Features intersecting these bounds will
        /// returned to the client while enumerating a query, if the constraint is enabled.
        /// Bounds values are inclusive.
        /// </summary>
        /// <param name="drect">The rectangular region.</param>
        /// <param name="csys">The coordinate system for the DRect values.</param>
        public void SetBounds(DRect drect, CoordSys csys)
        {
            // The rectangle is converted into the table's coordinate system before it is stored.
            // drect is passed by reference, so the caller's copy is the one that changes.
            Session.Current.CoordSysFactory.CreateCoordinateTransform(csys, m_Csys).CoordSys1ToCoordSys2(ref drect);
            m_Constraint.SetConstraintMBR(ref drect);
        }

        /// <summary>
        /// Get the bounds of this constraint.
        /// </summary>
        ///<param name="csys">The coordinate system to project the bounds into.</param>
        ///<returns>The constraint bounds in the coordinate system of the constraint.</returns>
        public DRect GetBounds(CoordSys csys)
        {
            DRect rect = m_Constraint.GetConstraintMBR();
            // The stored bounds are in the table's coordinate system and are converted into the
            // requested one.
            Session.Current.CoordSysFactory.CreateCoordinateTransform(m_Csys, csys).CoordSys1ToCoordSys2(ref rect);
            return rect;
        }
        /// <summary>
        /// Determine if the constraint is enabled.
        /// </summary>
        /// <value>
        /// True if the constraint has been enabled. Otherwise false.
        /// </value>
        public bool Enabled
        {
            get
            {
                return m_Constraint.Enabled();
            }
        }

        /// <summary>
        /// Enable the Constraint.
        /// </summary>
        public void Enable()
        {
            m_Constraint.Enable();
        }

        /// <summary>
        /// Disable the Constraint.
        /// </summary>
        public void Disable()
        {
            m_Constraint.Disable();
        }

        ///<summary>
        /// Releases the underlying constraint when the associated table is closing.
        ///</summary>
        protected override void InternalTableIsClosing()
        {
            if (m_Constraint != null)
                m_Constraint.Dispose();
            m_Constraint = null;
        }

    }

    /// <summary>
    /// Allows features in a table to be restricted by a list 
    /// of features in a feature collection.
    /// </summary>
    public sealed class FeaturesConstraint : Constraint
    {
        private DataAccessWrapper.mMIKeyListConstraint m_Constraint;
        private IFeatureCollection m_Features;
        private AllTypeWrapper.mMIDataKey m_iKey;

        /// <summary>
        /// Create a FeaturesConstraint linked to the specified <see cref="Table"/>.
        /// </summary>
        ///<param name="tab">The Table object to constrain.</param>
        public FeaturesConstraint(Table tab) : base(tab)
        {
            m_Constraint = new DataAccessWrapper.mMIKeyListConstraint(tab.InternalTable);
            // One key object is created and reused by deserializing each feature key into it. This
            // assumes that AddKey keeps its own copy.
            tab.InternalTable.CreateKey(ref m_iKey, null);
            m_Features = null;
        }


        /// <summary>
        /// Gets or sets the features whose keys are added to the Constraint.
        /// </summary>
        /// <value>
        /// The current features. Only the keys of these features are used.
        /// </value>
        public IFeatureCollection Features
        {
            get
            {
                return m_Features;
            }
            set
            {
                // Keys are only ever added. Assigning a new collection adds its keys on top of the
                // earlier ones, and a null value throws when enumerated.
                m_Features = value;
                 using (IFeatureEnumerator enumer = m_Features.GetFeatureEnumerator())
                 {
                     while (enumer.MoveNext())
                     {
                         m_iKey.Deserialize(enumer.Current.Key.ToString());
                         m_Constraint.AddKey(m_iKey); 
                     }
                 }
            }
        }

        /// <summary>
        /// Determine if the constraint is enabled.
        /// </summary>
        /// <value>
        /// True if the constraint has been enabled. Otherwise false.
        /// </value>
        public bool Enabled
        {
            get
            {
                return m_Constraint.Enabled();
            }
        }

        /// <summary>
        /// Enable the Constraint.
        /// </summary>
        public void Enable()
        {
            m_Constraint.Enable();
        }

        /// <summary>
        /// Disable the Constraint.
        /// </summary>
        public void Disable()
        {
            m_Constraint.Disable();
        }

        /// <summary>
        /// Called when the associated table is closing or being closed
        /// and set IsValid to false calling InternalTableClosing first.
        /// </summary>
        protected override void InternalTableIsClosing()
        {
            // The reused key is released before the native constraint.
            m_iKey.Dispose();
            m_iKey = null;
            
            m_Constraint.Dispose();
            
            m_Constraint = null;

            
        }
    }

    ///<summary>
    /// Allows table features to be restricted to include all features. This
    /// has the effect of overriding any other constraints that may be
    /// applied to a table. The table will include all features if this
    /// constraint is enabled, or all subsequent constraints are enabled. 
    /// Otherwise if this constraint is disabled,
    /// the table will attempt to apply the most recent constraint that has been enabled.
    /// If no constraints have been enabled, the table will revert to its default 
    /// behaval of not constraining features.
    ///</summary>
    public sealed class AllFeaturesConstraint : Constraint
    {
        private DataAccessWrapper.mMIAllRecordsConstraint m_Constraint;

        /// <summary>
        /// Create an AllFeaturesConstraint linked to the specified <see cref="Table"/>.
        /// </summary>
        /// <param name="tab">The Table object to constrain.</param>
        public AllFeaturesConstraint(Table tab) : base(tab)
        {
            m_Constraint = new DataAccessWrapper.mMIAllRecordsConstraint(tab.InternalTable);
        }

        /// <summary>
        /// Determine if the constraint is enabled.
        /// </summary>
        ///<value>
        /// True if the constraint has been enabled. Otherwise false.
        /// </value>
        public bool Enabled
        {
            get
            {
                // Enabled is read through the base constraint type. Enable and Disable are called
                // directly.
                return m_Constraint.Enabled();
            }
        }

        /// <summary>
        /// Enable the Constraint.
        /// </summary>
        public void Enable()
        {
            m_Constraint.Enable();
        }

        /// <summary>
        /// Disable the Constraint.
        /// </summary>
        public void Disable()
        {
            m_Constraint.Disable();
        }

        /// <summary>
        /// Called when the associated table is closing or being closed
        /// and set IsValid to false calling InternalTableClosing first.
        /// </summary>
        protected override void InternalTableIsClosing()
        {
            m_Constraint.Dispose();
            m_Constraint = null;
        }
    }
}
