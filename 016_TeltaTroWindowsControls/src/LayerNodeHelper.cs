namespace TeltaTro.Windows.Controls
{
	using System.Resources;
	using System.Drawing;
	using TeltaTro.Windows;

	/// <summary>
	/// Summary description for LayerNodeHelper.
	/// </summary>
	public class LayerNodeHelper:ILayerNodeHelper, ILayerNodeToolTipHelper
	{
		private int    _imageNumber;
		private string _toolTipText="";
		private bool   _bAllowRemoval = true;
		private bool   _bConfirmRemoval=true;
		private string _removalPrompt=null;
		private bool _showChildren = true;
		private bool _expandChildren = true;
		/// <summary>
		/// Static, so one resource object is shared by every helper and created on the first call.
		/// </summary>
		private static TeltaTro.Windows.Resources _resources = null;


		/// <summary>
		/// Default Constructor
		/// </summary>
		public LayerNodeHelper ()
		{
			// New helpers start with image number 1, not 0.
			_imageNumber = 1;
		}//end consructor

		#region ILayerNodeHelper Members      

		/// <summary>
		/// Extract the Name For a given Map Layer
		/// </summary>
		/// <param name="obj">Map Layer about which we want the name</param>
		/// <returns>String </returns>
		public virtual string GetName(object obj)
		{
			// The base class always returns null; subclasses override this to supply a name.
			return null;
		}//end GetName
     

		/// <summary>
		/// Get the Tool tip text for the the text description.
		/// </summary>
		public virtual string GetToolTipText(object obj){
			return ToolTipText;
		}//end GetToolTipText
      
		/// <summary>
		/// Set the name in a given Map Layer object
		/// </summary>
		/// <param name="obj">Map Layer about which we want to set the name</param> 
		/// <param name="name">Name </param>
		public virtual void SetName(object obj, string name){
       
		}//end SetName
      

		public virtual bool IsRemovalAllowed(object obj)
		{
			// Gives the same answer for every object; override to decide per node.
			return _bAllowRemoval;
		}//end IsRemovalAllowed

      
		public virtual bool IsRemovalConfirmed(object obj)
		{
			return _bConfirmRemoval;
		}//end IsRemovalConfirmed

      
		#endregion

		/// <summary>
		/// Image Number attribute ( this is the image id in the image list)
		/// </summary>
		public int Image
		{
			get { return _imageNumber; }
			set { _imageNumber = value; }
		}//end Image

		/// <summary>
		/// Tooltip text
		/// </summary>
		public string ToolTipText
		{
			get { return _toolTipText;}
			set { _toolTipText = value;}
		}//end ToolTipText

		public bool AllowRemoval
		{
			get { return _bAllowRemoval; }
			set { _bAllowRemoval= value; }
		}//end AllowRemoval

     

		public bool ConfirmRemoval
		{
			get { return _bConfirmRemoval; }
			set { _bConfirmRemoval = value; }
		}//end ConfirmRemoval

		public string RemovalPrompt
		{
			get 
			{
				if (_removalPrompt==null)
					_removalPrompt = GetResources().GetString("LayerControl.ConfirmRemove.Message");
				return _removalPrompt;
			}
			set { _removalPrompt = value; }
		}//end RemovalPrompt



		public bool ShowChildren
		{
			get{return _showChildren;}
			set{_showChildren = value;}
		}



		public bool ExpandChildren
		{
			get{return _expandChildren;}
			set{_expandChildren = value;}
		}


		#region helper methods     
      
		protected TeltaTro.Windows.Resources GetResources()
		{
			if(_resources==null)
				_resources = TeltaTro.Windows.Resources.GetResources();
			return _resources;
		}//end method GetResources
      
		#endregion  
	}//end class
}
