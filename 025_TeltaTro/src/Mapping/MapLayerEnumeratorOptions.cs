namespace TeltaTro.Mapping
{
	/// <summary>
	/// Options for enumerating map layers.
	/// </summary>
	[System.Flags]
	public enum MapLayerEnumeratorOptions
	{
		/// <summary><para>Enumerator will visit layers in the order they
		/// appear in the Layers collection.</para></summary>
		InOrder = 0,

		/// <summary><para>Enumerator will visit layers in the reverse order
		/// they appear in the Layers collection.</para></summary>
		ReverseOrder = 1,

		/// <summary><para>Enumerator will visit layers nested within
		/// LayerGroups.</para></summary>
		Recurse = 2,

		/// <summary><para>Enumerator will not visit layers nested within
		/// LayerGroups.</para></summary>
		DoNotRecurse = 4,

		/// <summary><para>Enumerator will not visit layers that are not
		/// visible, nor the layers nested within them.</para></summary>
		SkipInvisibleLayers = 8,

		/// <summary><para>Default options (InOrder | Recurse).</para></summary>
		Default = Recurse
	}
}
