using System;
using System.Drawing;
using System.Runtime.Serialization;
using TeltaTro.GeoObjectDocWrapper;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Summary description for UserDrawLayer.
	/// </summary>
	[Serializable]
	public abstract class UserDrawLayer : MapLayer, IUserDrawLayerWrapper, IViewLayerCallback, ISerializable
	{
		private mUserDrawLayer _vlayer = null;

		public abstract void Draw(System.Drawing.Rectangle clientRect, System.Drawing.Rectangle updateRect, System.Drawing.Graphics graphics);

		/// <summary>
		/// Creates a new instance of the UserDrawLayer.
		/// </summary>
		/// <param name="name">A unique identifier for the UserDrawLayer. Required.</param>
		/// <param name="alias">A user friendly name for the UserDrawLayer. The alias will default
		/// to the layer name if no alias is provided.</param>
		protected UserDrawLayer(string name, string alias) : base(name, alias)
		{ }

		internal override void Initialize(Map map, LayersBase parent)
		{
			base.Initialize(map, parent);
            // Both the base field and _vlayer point to the same view layer. This object is passed
            // twice, once as the draw wrapper and once as the view-layer callback. Until
            // Initialize runs, InternalUserDrawLayer returns null.
            _mVL = _vlayer = new mUserDrawLayer(map.ViewDoc, this, this);
		}

		internal mUserDrawLayer InternalUserDrawLayer
		{
			get { return _vlayer; }
		}

		/// <summary>
		/// Gets the type of layer this is.
		/// </summary>
		public override LayerType Type
		{
			get { return LayerType.UserDraw; }
		}

		#region IUserDrawLayerWrapper Members

		/// <summary>
		/// Notifies the user of scrolling.
		/// </summary>
		/// <param name="offsetX"></param>
		/// <param name="offsetY"></param>
		public virtual void OnScrolled(int offsetX, int offsetY)
		{
			// Do nothing by default.
		}

		#endregion

		#region IUserDrawLayerWrapper Members

		void IUserDrawLayerWrapper.BeginDraw()
		{
		}

		void IUserDrawLayerWrapper.EndDraw()
		{
		}

		/// <summary>
		/// The corners come in as left, top, right and bottom, hence FromLTRB. The same rectangle
		/// is passed as both clientRect and updateRect, so overrides always see the whole area.
		/// bPrinting is not passed on.
		/// </summary>
		void IUserDrawLayerWrapper.Draw(System.Drawing.Graphics graphics, int x1, int y1, int x2, int y2, bool bPrinting)
		{
			Rectangle rect = Rectangle.FromLTRB(x1, y1, x2, y2);
			Draw(rect, rect, graphics);
		}

		void IUserDrawLayerWrapper.OnScrolled(int offsetX, int offsetY)
		{
			// This routes the explicit interface call to the virtual OnScrolled, so derived layers
			// get scroll notifications.
			OnScrolled(offsetX, offsetY);
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Creates a new instance of the UserDrawLayer without a name.
		/// </summary>
		protected UserDrawLayer()
		{
			// needed for URT serialization
		}

		/// <summary>
		/// Gets the object data for serialization.
		/// </summary>
		/// <param name="info">The SerializationInfo.</param>
		/// <param name="context">The StreamingContext</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			
			// The concrete derived type is stored so the deserializer can rebuild the developer's
			// subclass rather than the abstract base.
			info.AddValue("UserDrawType", this.GetType());
			// Deserialization is redirected to UserDrawLayerDeserializer, which reads the
			// "UserDrawType" value written above.
			info.SetType(typeof(UserDrawLayerDeserializer));
		}

		/// <summary>
		/// Constructor for serialization.
		/// </summary>
		/// <param name="info">The SerializationInfo.</param>
		/// <param name="context">The StreamingContext.</param>
		protected UserDrawLayer(SerializationInfo info, StreamingContext context)
		{
			// Only base state is restored here. The view layer stays null until Initialize is
			// called again.
			SetObjectData(info, context);
		}

		/// <summary>
		/// Sets the serialization data for <see cref="UserDrawLayer"/>.
		/// <param name="info">The SerializationInfo.</param>
		/// <param name="context">The StreamingContext.</param>
		/// </summary>
		public override void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.SetObjectData(info, context);		
		}

		#endregion
	}
}
