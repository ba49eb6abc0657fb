namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Moves and removes an object (layer, label source or modifier) within the collection of
	/// its parent, for the layer control's move and remove commands.
	/// </summary>
	internal interface ILayerPositioningHelper
	{
		void Remove(object childObj);

		void Move(object parentObj, int fromIndex, int toIndex);

		int IndexOf(object childObj);
	}
}
