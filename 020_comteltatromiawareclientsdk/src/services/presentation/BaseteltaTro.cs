using System;
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// This type contains the name of a basemap and layers within the basemap.  The basemap may contain a boundingbox and a Spatial
	/// Reference System (SRS) label.  The SRS label is represented as a string, timeMap does nothing with this string but pass it back
	/// to the client.  It is up to the client to interpret the SRS label, an example of a SRS is WGS84, a spatial reference system that 
	/// can be used to define the longitude/latitude coordinate system used by GPS devices.  In earth projection basemaps, the boundingbox
	/// and the SRS label are specified in the MAP statement. 
	/// </summary>
	/// <example>
	/// <code>
	///	    BaseteltaTro myBM = pWeb.presentation.queryBaseteltaTro("themes/export");
	///     
	/// 	Console.WriteLine("My Basemap Name: " + myBM.name);
	/// 	Console.WriteLine("My Basemap SRS Name: " + myBM.srsName);
	/// 	Console.WriteLine("\nMy Basemap bounding box is: ");
	/// 	Console.WriteLine(myBM.BBoxContext.BottomLeft.X);
	/// 	Console.WriteLine(myBM.BBoxContext.BottomLeft.Y);
	/// 	Console.WriteLine(myBM.BBoxContext.TopRight.X);
	/// 	Console.WriteLine(myBM.BBoxContext.TopRight.Y);
	/// 	
	/// 	foreach (LayerInfo myLInfo in myBM.Layer)
	/// 	{
	///     	Console.WriteLine("\nMy layer Name is: " + myLInfo.name);
	///     	Console.WriteLine("My layer has legend set to: " + myLInfo.hasLegend);                
	/// 	}
	///
	/// </code>
	/// </example>
	/// <remarks>
	/// <note>
	/// This object is returned from the query via the <see cref="PresentationService">PresentationService</see>.
	/// </note>
	/// </remarks>
	public class BaseteltaTro
	{

		#region Public Accessors

		/// <summary>
		/// The layers in the basemap, represented as an array of objects.
		/// </summary>
		public virtual LayerInfo[] Layer
		{
			get { return this.m_layer; }
			set { this.m_layer= value; }
		}

		/// <summary>
		/// A bounding box for the basemap, represented as an Envelope object.
		/// </summary>
		public virtual com.teltatro.miaware.clientsdk.common.geometry.Envelope BBoxContext
		{
			get { return this.m_bBoxContext; }
			set { this.m_bBoxContext= value; }
		}

		/// <summary>
		/// The name of the basemap.
		/// </summary>
		public virtual string name
		{
			get { return this.m_name; }
			set { this.m_name= value; }
		}

		/// <summary>
		/// Spatial Reference System Name for the basemap.
		/// </summary>
		public virtual string srsName
		{
			get { return this.m_srsName; }
			set { this.m_srsName= value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Default Constructor
		/// </summary>
		public BaseteltaTro()
		{

		}
		/// <summary>
		///  Constructor which takes a text string for the basemap
		/// </summary>
		/// <param name="mapName"> text string for the name of the basemap</param>
		public BaseteltaTro(string mapName)
		{
			this.m_name = mapName;
		}

		#endregion

		#region Internal Methods
		/// <summary>
		/// Wrapper Constructor.  Can also be used to construct an SDK object from a stub object.
		/// </summary>
		/// <param name="xlsBaseteltaTro">stub object used to initialize the SDK object</param>
		public BaseteltaTro(com.teltatro.miaware.clientsdk.stub.BaseteltaTroType xlsBaseteltaTro)
		{
			// A null stub yields an object with every property null, the same as the default
			// constructor.
			if(xlsBaseteltaTro != null)
			{
                // An empty layer list from the server is stored as null rather than as an empty
                // array.
                if (xlsBaseteltaTro.Layer != null && xlsBaseteltaTro.Layer.Length > 0)
				{
					this.m_layer = new LayerInfo[(xlsBaseteltaTro.Layer.Length)];
					for(int i = 0; i < xlsBaseteltaTro.Layer.Length; i++) 
						this.m_layer[i] = new LayerInfo(xlsBaseteltaTro.Layer[i]);
				}
				// The bounding box is wrapped in an SDK Envelope only when the server sent one.
				if(xlsBaseteltaTro.BBoxContext != null) 
				{
					this.m_bBoxContext = new com.teltatro.miaware.clientsdk.common.geometry.Envelope(xlsBaseteltaTro.BBoxContext);
				}
				// name and srsName are copied as they are, null included.
				this.m_name = xlsBaseteltaTro.name;
				this.m_srsName = xlsBaseteltaTro.srsName;
			}
		}

		/// <summary>
		/// If miAware Stubs are needed directly access the Stubs using this method.
		/// </summary>
		internal com.teltatro.miaware.clientsdk.stub.BaseteltaTroType toXLS()
		{
			// A fresh stub is built on every call from the current field values.
			com.teltatro.miaware.clientsdk.stub.BaseteltaTroType bTeltaTro
				= new com.teltatro.miaware.clientsdk.stub.BaseteltaTroType();

			// Layers go out in the same count and order. An empty array is sent as no layers at
			// all, matching how the stub constructor reads it.
			if(this.m_layer != null && this.m_layer.Length > 0)
			{
				bTeltaTro.Layer = new com.teltatro.miaware.clientsdk.stub.LayerInfoType[m_layer.Length];
				for(int i = 0; i < this.m_layer.Length; i++)
					bTeltaTro.Layer[i] = (com.teltatro.miaware.clientsdk.stub.LayerInfoType)this.m_layer[i].toXLS(new com.teltatro.miaware.clientsdk.stub.LayerInfoType());
			}
            if (this.m_bBoxContext != null)
            {
                bTeltaTro.BBoxContext = this.m_bBoxContext.toXLS();
            }
			bTeltaTro.name = this.m_name;
			bTeltaTro.srsName = this.m_srsName;
			return bTeltaTro;
		}

		#endregion

		#region Private Accessors
		private LayerInfo[] m_layer;
		private com.teltatro.miaware.clientsdk.common.geometry.Envelope m_bBoxContext;
		private string m_name;
		private string m_srsName;
		#endregion

	}
}
