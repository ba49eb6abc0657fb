/*
 * Holds the value of one attribute field together with the column definition that fixes its data
 * type. Each typed setter first checks the column's data type, then stores through the internal
 * AllType and raises AttributeChanged only when the stored value really changes. Geometry and
 * style values are also subscribed to their own Changed events, so editing them in place raises
 * AttributeChanged too. Clone shares the column definition but copies the stored value deeply.
 */
using System;
using TeltaTro.Geometry;
using TeltaTro.Raster;
using TeltaTro.Styles;
using TeltaTro.Wms;

namespace TeltaTro.Data.Common
{
    /// <summary>
    /// Represents a value in an attribute field.
    /// </summary>
    [Serializable]
    public class AttributeValue: IAttributeValueExtended, IAttributeValue, System.ICloneable
    {
        /// <summary>
        /// Every setter's type check reads DataType from this definition; only
        /// SetWmsClientAsRasterInfo replaces it after construction.
        /// </summary>
        private IColumn     m_definition;
        /// <summary>
        /// Holds both the stored value and its null state; a new value starts in whatever state a
        /// fresh AllType has.
        /// </summary>
        private AllType     m_allType;

        /// <summary>
        /// Constructor for an AttributeValue.
        /// </summary>
        /// <param name="definition">The column definition: name, datatype and significance.</param>
        public AttributeValue( IColumn definition )
        {
            if( definition == null )
                throw new System.ArgumentNullException( "definition" );
            m_definition    = definition;
            m_allType       = new AllType();
        }
        #region IAttributeValueExtended members

        /// <summary>
        /// Setters call this before touching storage, so a call of the wrong type throws
        /// FeatureException and leaves the value unchanged.
        /// </summary>
        private void checkType( MIDbType type ) 
        { 
            if( type != m_definition.DataType )
                throw new FeatureException( FeatureMessageKey.IncorrectAttributeType );
        }
        /// <summary>
        /// Accepts the column if its type matches any entry, e.g. DOUBLE_GROUP lets SetDouble write
        /// to either of two column types.
        /// </summary>
        private void checkType( params MIDbType[] types )
        {
            bool found = false;
            foreach( MIDbType type in types ) 
                if( type == m_definition.DataType ){found = true; break;}
            if( !found )
                throw new FeatureException( FeatureMessageKey.IncorrectAttributeType );
        }

        /// <summary>
        /// The column definition: name, datatype and significance.
        /// </summary>
        public IColumn Column { get { return m_definition; } }

        /// <summary>
        /// The datatype.
        /// </summary>
        public MIDbType DataType { get { return m_definition.DataType; } }

        /// <summary>
        /// The internal value.
        /// </summary>
        internal AllType AllType { get { return m_allType;} }

        /// <summary>
        /// Make a deep copy.
        /// </summary>
        public AttributeValue Clone() { return new AttributeValue( m_definition ){ m_allType = m_allType.Clone() }; }
        /// <summary>
        /// All interface Clone variants route to the typed Clone, so each one returns a copy with
        /// its own AllType.
        /// </summary>
        IAttributeValueExtended IAttributeValueExtended.Clone() { return Clone(); }
        IAttributeValue IAttributeValue.Clone() { return Clone(); }
        object System.ICloneable.Clone() { return Clone(); }


        /// <summary>
        /// The exact GetType comparison means an instance of a derived class never equals a base
        /// AttributeValue.
        /// </summary>
        public override bool Equals( object obj )
        {
            if( obj == null || GetType() != obj.GetType() )
                return false;
            return Equals( (AttributeValue)obj );
        }

        /// <summary>
        /// Only the data type and the stored value are compared, not the column name, so two
        /// different columns of the same type holding the same value are equal.
        /// </summary>
        internal bool Equals( AttributeValue av ) 
        { 
            if( av == null )
                return false;
            if( m_definition.DataType != av.m_definition.DataType )
                return false;
            if( !m_allType.Equals( av.AllType ) )
                return false;
            return true;
        }

        /// <summary>
        /// Mixes in only the data type of the column definition, as Equals compares, so values
        /// that are equal hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return m_definition.DataType.GetHashCode() ^ AllType.GetHashCode();
        }

        public override string ToString()
        {
            return m_allType.ToString();
        }
        #endregion
        #region IAttributeValue members

        public void SetValue( IAttributeValue from, bool deepCopy )
        {
            AllType.SetFromValue( this, from, deepCopy );
        }

        public void SetValueEx( IAttributeValueExtended from, bool deepCopy )
        {
            AllType.SetFromValueEx( this, from, deepCopy );
        }

        public bool IsNull { get { return m_allType.IsNull;} }
        /// <summary>
        /// The event fires before the value is cleared, so handlers still see the old value;
        /// calling this on an already null value raises nothing.
        /// </summary>
        public void SetNull()
        {
            if( IsNull )
                return;
            OnChanged();
            m_allType.SetNull();
        }

        public bool GetBoolean() {return m_allType.GetBoolean();}
        /// <summary>
        /// On a column that is not Boolean, true and false go to SetInt as 1 and 0, which in turn
        /// requires an Int column or throws.
        /// </summary>
        public void SetBoolean( bool value )
        {
            if( m_definition.DataType == MIDbType.Boolean ) {
                if( !m_allType.IsNull && value == m_allType.GetBoolean() ) return;
                m_allType.SetBoolean( value );
                OnChanged();
            } else {
                SetInt( value ? 1 : 0 );
            }
        }

        public short GetShort() {return m_allType.GetShort();}
        /// <summary>
        /// On a column that is not SmallInt, the value is widened and stored through SetInt, with
        /// the same Int column requirement.
        /// </summary>
        public void SetShort( short value )
        {
            if (m_definition.DataType == MIDbType.SmallInt)
            {
                if (!m_allType.IsNull && value == m_allType.GetShort())
                    return;

                m_allType.SetShort(value);
                OnChanged();
            }
            else
            {
                SetInt(value);
            }
        }

        public int  GetInt()    {   return m_allType.GetInt();       }
        public void SetInt(int value) 
        { 
            checkType( MIDbType.Int ); 
            // While the value is null, any write stores and raises the event, even if the new
            // number matches what GetInt would return.
            if( m_allType.IsNull || value != m_allType.GetInt() ){
                m_allType.SetInt( value );
                OnChanged();
            }
        }

        public long GetInt64() { return m_allType.GetInt64(); }
        public void SetInt64(long value)
        {
            checkType(MIDbType.Int64);
            if (m_allType.IsNull || value != m_allType.GetInt64())
            {
                m_allType.SetInt64(value);
                OnChanged();
            }
        }

        private static MIDbType[] DOUBLE_GROUP = {MIDbType.dBaseDecimal, MIDbType.Double};
        public double GetDouble() { return m_allType.GetDouble(); }
        public void SetDouble( double value )
        {
            checkType( DOUBLE_GROUP ); 
            // Because NaN never equals itself under !=, setting NaN always stores and raises the
            // event.
            if( m_allType.IsNull || value != m_allType.GetDouble() ){
                m_allType.SetDouble( value );
                OnChanged();
            }
        }

        public string GetString() {return m_allType.GetString();}
        public void SetString( string value )
        {
            checkType( MIDbType.String ); 
            // If value is null and a string is stored, Equals returns false, so the null string is
            // stored and the event raised.
            if( m_allType.IsNull || !m_allType.GetString().Equals( value ) ){
                m_allType.SetString( value );
                OnChanged();
            }
        }

        public IKey GetKey() { return m_allType.GetKey(); }
        public void SetKey( IKey value )
        {
            checkType( MIDbType.Key );
            if( m_allType.IsNull || !m_allType.GetKey().Equals( value ) ){
                m_allType.SetKey( value );
                OnChanged(); 
            }
        }

        public byte[] GetBinary() { return m_allType.GetBinary(); }
        public void SetBinary( byte[] value )
        {
            checkType( MIDbType.Binary ); 
            if( m_allType.IsNull || !Engine.Arrays.Equals( value, m_allType.GetBinary() ) ){
                m_allType.SetBinary( value );
                OnChanged();
            }
        }

        public DateTime GetDateTime() { return m_allType.GetDateTime(); }
        public void SetDateTime( DateTime value )
        {
            checkType( MIDbType.DateTime );
            if( m_allType.IsNull || !value.Equals( m_allType.GetDateTime() ) ){
                m_allType.SetDateTime( value );
                OnChanged();
            }
        }
        public Date GetDate() { return m_allType.GetDate(); }
        public void SetDate( Date value )
        {
            checkType( MIDbType.Date );
            if( m_allType.IsNull || !value.Equals( m_allType.GetDate() ) )
            {
                m_allType.SetDate( value );
                OnChanged();
            }
        }

        public Time GetTime() { return m_allType.GetTime(); }
        public void SetTime( Time value )
        {
            checkType( MIDbType.Time );
            if( m_allType.IsNull || !value.Equals( m_allType.GetTime() ) ){
                m_allType.SetTime( value );
                OnChanged();
            }
        }

        public FeatureGeometry GetFeatureGeometry() { return m_allType.GetFeatureGeometry();}
        /// <summary>
        /// A null geometry is rejected, and passing the instance already stored returns without any
        /// event. Otherwise the handler is removed from the old geometry so its later edits no
        /// longer raise events here.
        /// </summary>
        public void SetFeatureGeometry( FeatureGeometry value )
        {
            checkType( MIDbType.FeatureGeometry );
            if( value == null )
                throw new System.ArgumentNullException( "value" );

            FeatureGeometry oldv = null;
            if( !m_allType.IsNull && m_allType.GetFeatureGeometry() != null )
            {
                oldv = m_allType.GetFeatureGeometry();
                if( oldv == value )
                    return;
                    oldv.Changed -= new EventHandler(this.OnGeometryChanged);
                }

            // if necessary transform geometry to column's CoordSys
            CoordSys colCS = ((IGeometryColumn)this.Column).CoordSys;
            // The column must implement IGeometryColumn or the cast throws. When coordinate
            // systems differ, the stored object is the copy returned by CopyFeatureGeometry, and
            // the handler below is attached to that copy, not to the caller's instance.
            if ((colCS != null) && (value.CoordSys != colCS))
                value = value.CopyFeatureGeometry(colCS);


            m_allType.SetFeatureGeometry( value );
            value.Changed += new EventHandler( this.OnGeometryChanged );
            // The event is raised only when the stored instance differs from the one held before.
            if( oldv != value )
                OnChanged();
        }

        public Style GetStyle() { return m_allType.GetStyle(); }
        /// <summary>
        /// Follows the SetFeatureGeometry pattern without any coordinate conversion: same-instance
        /// calls return early, and the Changed handler moves from the old style to the new one.
        /// </summary>
        public void SetStyle( Style value )
        {
            checkType( MIDbType.Style );
            if( value == null )
                throw new System.ArgumentNullException( "value" );
            Style oldv = null;
            if( !m_allType.IsNull && m_allType.GetStyle() != null )
            {
                oldv = m_allType.GetStyle();
                if( oldv == value )
                    return;
                oldv.Changed -= new EventHandler( this.OnStyleChanged );
            }
            m_allType.SetStyle( value );
            value.Changed += new EventHandler( this.OnStyleChanged );
            if( oldv != value )
                OnChanged();
        }

        public RasterInfo GetRasterInfo() { return m_allType.GetRasterInfo(); }
        /// <summary>
        /// Sameness is judged by reference, and no Changed handler is attached, so in-place edits
        /// to a RasterInfo raise no event.
        /// </summary>
        public void SetRasterInfo( RasterInfo value )
        {
            checkType( MIDbType.Raster );
            if( value == null )
                throw new System.ArgumentNullException( "value" );
            RasterInfo oldv = null;
            if( !m_allType.IsNull )
            {
                oldv = m_allType.GetRasterInfo();
                if( value == oldv )
                    return;
            }
            m_allType.SetRasterInfo( value );
            if( oldv != value )
                OnChanged();
        }

        public GridInfo GetGridInfo() { return m_allType.GetGridInfo(); }
        public void SetGridInfo( GridInfo value )
        {
            checkType( MIDbType.Grid );
            if( value == null )
                throw new System.ArgumentNullException( "value" );
            GridInfo oldv = null;
            if( !m_allType.IsNull )
            {
                oldv = m_allType.GetGridInfo();
                if( value == oldv )
                    return;
            }
            m_allType.SetGridInfo( value );
            if( oldv != value )
                OnChanged();
        }

        public WmsClient GetWmsClient() { return m_allType.GetWmsClient(); }
        public void SetWmsClient( WmsClient value )
        {
            if( value == null )
                throw new System.ArgumentNullException( "value" );
            WmsClient oldv = null;
            if( !m_allType.IsNull )
            {
                oldv = m_allType.GetWmsClient();
                if( value == oldv )
                    return;
            }
            m_allType.SetWmsClient( value );
            if( oldv != value )
                OnChanged();
        }
        /// <summary>
        /// If a value is already stored, the call goes to SetRasterInfo, which requires a Raster
        /// column. If the value is null, the column must be Wms; it is then swapped for a Raster
        /// column, so later DataType, Equals and SetRasterInfo calls see Raster.
        /// </summary>
        internal void SetWmsClientAsRasterInfo( RasterInfo r )
        {
            if( r == null )
                throw new System.ArgumentNullException( "r" );
            if( !m_allType.IsNull )
                SetRasterInfo( r );
            else 
            {
                checkType( MIDbType.Wms );
                // Replace the column definition so that it can now hold raster info
                m_definition = new Column( "MyWmsAsRasterInfo", MIDbType.Raster );
                m_allType.SetRasterInfo( r );
                OnChanged();
            }
        }

#region handle geometry changed
        public event AttributeChangedEventHandler AttributeChanged;
        /// <summary>
        /// Sends this value as both sender and event argument; when there are no subscribers
        /// nothing happens.
        /// </summary>
        private void OnChanged()
        {
            if( AttributeChanged != null )
                AttributeChanged( this, new AttributeChangedEventArgs( this ) );
        }

        /// <summary>
        /// The sender is compared by reference with the geometry now stored, so events from a
        /// geometry that has since been replaced are ignored.
        /// </summary>
        private void OnGeometryChanged(object sender, System.EventArgs e)
        {
            if (this.DataType == MIDbType.FeatureGeometry && GetFeatureGeometry() == sender)
                OnChanged();
        }

        private void OnStyleChanged(object sender, System.EventArgs e)
        {
            if (this.DataType == MIDbType.Style && GetStyle() == sender)
                OnChanged();
        }
#endregion
        #endregion
    }
}
