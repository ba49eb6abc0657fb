namespace TeltaTro.Persistence
{
	/// <summary>
	/// Resolves named resources to and from their workspace nodes.
	/// </summary>
	public interface INamedResourceResolver
	{
		/// <summary>
		/// Resolves a node naming a resource of the given type to its resource node.
		/// </summary>
		System.Xml.XmlNode ResolveResource(NamedResourceType type, string node);

		/// <summary>
		/// Returns the node holding the name of the given resource node.
		/// </summary>
		System.Xml.XmlNode GetResourceName(System.Xml.XmlNode resource);

		System.Xml.XmlNode GetResourceName(TeltaTro.Data.Table table);

		System.Xml.XmlNode GetResourceName(TeltaTro.Mapping.Map map);

		System.Xml.XmlNode GetResourceName(TeltaTro.Styles.Style style);

		System.Xml.XmlNode GetResourceName(TeltaTro.Mapping.IMapLayer layer);
	}
}
