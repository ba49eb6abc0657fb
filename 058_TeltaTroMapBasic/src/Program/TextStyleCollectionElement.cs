/*
 * TextStyle node that also keeps further text styles, in the order Add receives them, for the
 * target to read through CollectionElements.
 */
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class TextStyleCollectionElement : TextStyle
	{
		private ArrayList _collectionElements = new ArrayList();
		public ArrayList CollectionElements
		{
			get
			{
				return _collectionElements;
			}
		}

		public TextStyleCollectionElement(Expression styleId, 
			Expression styleName) : base(styleId, styleName)
		{

		}

		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

		/// <summary>
		/// Nulls and duplicates are stored as given.
		/// </summary>
		public void Add(TextStyle newStyle)
		{
			_collectionElements.Add(newStyle);
		}
	}
}
