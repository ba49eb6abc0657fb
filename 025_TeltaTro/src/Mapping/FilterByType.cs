using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Filters layers by their .NET type, including subclasses of the given types.
	/// </summary>
	[Serializable]
	public class FilterByType : IMapLayerFilter
	{
		/// <summary>
		/// </summary>
		/// <param name="layer"></param>
		public bool IncludeLayer(IMapLayer layer)
		{
			foreach(Type type in _types)
			{
				// Exact type or any subclass matches; interfaces passed here never match.
				if(type == layer.GetType() || layer.GetType().IsSubclassOf(type))
					return true;
			}

			return false;
		}

		/// <summary>
		/// </summary>
		/// <param name="types"></param>
		public FilterByType(params Type[] types)
		{
			_types = types;
		}

		private Type[] _types;
	}
}
