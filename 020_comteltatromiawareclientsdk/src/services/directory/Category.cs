using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.directory
{
	/// <summary>
	///  A repository category, used as part of the RepositoryDescription back from getStaticDescription.  Ex: Home/Rasters/.
	/// </summary>
	public class Category
	{
		/// <summary>
		///  sub categories for this category
		/// </summary>
		private Category[] m_SubCategory;

		/// <summary>
		///  the pathname for the category
		/// </summary>
		private string m_CategoryPathname;

		/// <summary>
		///  description for this category.  
		/// </summary>
		private string m_CategoryDescription;

		/// <summary>
		///  has subcatagories
		/// </summary>
		private bool m_CategoryHasSubCategory;
		//	CONSTRUCTOR

		public Category(CategoryType ct)
		{
			// A null pathname or description leaves the property null.
			if(ct.pathname != null) CategoryPathname = ct.pathname;
			if(ct.description != null) CategoryDescription = ct.description;
			// This flag comes from the service and is set apart from whether SubCategory gets
			// filled below.
			if(ct.hasSubCategory == true) CategoryHasSubCategory = ct.hasSubCategory; 
			else CategoryHasSubCategory = false;	// just take it as false

			// Subcategories are built recursively, one level per nesting in the service response.
			// A null or empty list leaves SubCategory null, so callers must check for null before
			// iterating.
			if(ct.Category != null && ct.Category.Length > 0){
				SubCategory = new Category[ct.Category.Length];
				for(int i = 0; i < SubCategory.Length; i++){
					SubCategory[i] = new Category(ct.Category[i]);
				}
			}
		}
		//	PUBLIC METHODS

		public virtual Category [] SubCategory{
			get {
				return m_SubCategory;
			}
			set {
				m_SubCategory = value;
			}
		}
		public virtual string CategoryPathname{
			get {
				return m_CategoryPathname;
			}
			set {
				m_CategoryPathname = value;
			}
		}
		public virtual string CategoryDescription{
			get {
				return m_CategoryDescription;
			}
			set {
				m_CategoryDescription = value;
			}
		}
		public virtual bool  CategoryHasSubCategory{
			get {
				return m_CategoryHasSubCategory;
			}
			set {
				m_CategoryHasSubCategory = value;
			}
		}
	}
}
