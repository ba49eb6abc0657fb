using System;
using System.Text;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Preference contains information about a user's preferences within an application
	/// Not descernable by itself, a Preference is what lives inside a PreferenceManager.
	/// The PreferenceManager is what owns the actual data values, whereas the Preference
	/// is meant to be a simple object which you can use to display a single preference.
	/// </summary>
	/// <remarks>
	/// A Preference uniquely specified by its name and category.  A given category may
	/// have multiple preferences, but no two Preferences should have the same name within
	/// a single category.
	/// </remarks>
	public class Preference : System.IComparable
	{
    private string name;
    private string category;
    private object currentValue;

    public Preference () {}

		public Preference(string name, string category, object currentValue)
		{
      this.name = name;
      this.category = category;
      this.currentValue = currentValue;
		}

    // IComparible
		public int CompareTo (object rhs)
		{
			// Throws InvalidCastException when rhs is not a Preference, and NullReferenceException
			// when this category or name is null.
			Preference rhsPref = (Preference)rhs;

			// Orders by category first and then by name, so a sorted list groups all preferences
			// of one category together.
			if (category.Equals(rhsPref.Category))
			{									
				if (name.Equals(rhsPref.Name))
				{
					return 0;
				}
				else
				{
					return name.CompareTo(rhsPref.Name);
				}
			}
			else
			{
				return category.CompareTo(rhsPref.Category);
			}
		}

    // Properties
    // ----------------------------------------------------------------
		public string Name
		{
      get { return name; }
			set { name = value; }
		}

		public string Category
		{
      get { return category; }
			set { category = value; }
		}

		public object Value
		{
      get { return currentValue; }
			set { currentValue = value; }
		}

		public override string ToString ()
		{
      StringBuilder sb = new StringBuilder();
      sb.AppendFormat("name:     {0} \n", name);
      sb.AppendFormat("category: {0} \n", category);
      sb.AppendFormat("value:    {0} \n", currentValue);

			return sb.ToString();
		}
	}
}
