using System;
using System.ComponentModel.Design;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Property grid editor of a <see cref="LabelModifiers"/> collection.
	/// </summary>
	public class LabelModifiersEditor : CollectionEditor
	{
		public LabelModifiersEditor(Type type) : base(type)
		{
		}
	}
}
