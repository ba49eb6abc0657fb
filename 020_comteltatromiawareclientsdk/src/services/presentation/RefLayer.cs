using com.teltatro.miaware.clientsdk.stub;
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	///
	/// <summary> * specifies the type of layer for which to retrieve the referenced layer.
	/// 
	/// </summary>
	public class RefLayer
	{
		public const short NAMEDLAYER = 0;
		public const short DYNAMICLAYER = 1;
		public const short BASEMAPLAYER = 2;
		
		public RefLayer()
		{
		}
		
		public static RefLayerType toXLS(short type)
		{
			// Any code other than 0, 1 or 2 falls back to Unknown, which has no constant of
			// its own here.
			RefLayerType result = RefLayerType.Unknown;
			if (type == NAMEDLAYER)
			{
				result = RefLayerType.NamedLayer;
			}
			else if (type == DYNAMICLAYER)
			{
				result = RefLayerType.DynamicLayer;
			}
			else if (type == BASEMAPLAYER)
			{
				result = RefLayerType.BasemapLayer;
			}
			
			return result;
		}
	}
}
