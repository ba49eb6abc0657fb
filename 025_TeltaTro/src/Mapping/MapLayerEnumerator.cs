using System;
using System.Collections;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Enumerates the layers of a map or a group layer that pass a filter.
	/// </summary>
	public class MapLayerEnumerator : IEnumerator, IEnumerable
	{
		private readonly ArrayList _layers;
		private int _index = -1;

		internal MapLayerEnumerator(ArrayList layers)
		{
			_layers = layers;
		}

		public IMapLayer Current
		{
			get { return (IMapLayer)_layers[_index]; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			if (_index < _layers.Count)
				_index++;
			return _index < _layers.Count;
		}

		public void Reset()
		{
			_index = -1;
		}

		public IEnumerator GetEnumerator()
		{
			return this;
		}
	}
}
