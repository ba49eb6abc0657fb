/*
 * Converts directory-service messages between the generated stub types and the SDK's own objects.
 * A capabilities request builds a stub RequestType. It adds a directory-list part only when a
 * directory type or pathname is set, and a category-info part only when a category type or
 * pathname is set. The response wraps whichever parts came back as a DirectoryList and a
 * CategoryInfo, and CategoryInfo sorts the server's mixed filter list into simple and compound
 * filters. Template filters go the other way, turning a tree of combine and simple filters into
 * stub types recursively, while empty or null input arrays leave the matching SDK arrays null
 * rather than empty.
 */
using System;
using System.Collections;
using Filter = com.teltatro.miaware.clientsdk.services.webfeature.Filter;
namespace  com.teltatro.miaware.clientsdk.services.directory
{
	/// <summary>
	/// Built from one CategoryInfoResponseType; every array property stays null when the server
	/// sent no entries for it, so callers must null-check before iterating.
	/// </summary>
	public class CategoryInfo
	{
		private Attribute[] m_Attribute;
		private SimpleFilter[] m_SimpleFilter;
		private CompoundFilter[] m_CompoundFilter;
		private DirectQueryDefinition[] m_directQueryList;
		private com.teltatro.miaware.clientsdk.common.RuntimeParameter[] m_runtimeParameterList;
		private string m_DirectoryType;
		private string m_DirectoryPathname;

		public CategoryInfo(com.teltatro.miaware.clientsdk.stub.CategoryInfoResponseType ci)
		{
			int i;
			if (ci.pathname != null)
				DirectoryPathname = ci.pathname;

			if (ci.directoryType != null)
				DirectoryType = ci.directoryType;

			// The output array has the same length as the input, and each element is converted by
			// Attribute's own constructor.
			if (ci.AttributeList != null && ci.AttributeList.Length > 0)
			{
				this.Attribute = new Attribute[ci.AttributeList.Length];
				for (i = 0; i < this.Attribute.Length; i++)
				{
					this.Attribute[i] = new Attribute(ci.AttributeList[i]);
				}
			}

			// The stub's FilterList mixes simple and compound filters in one array, so they are
			// sorted by runtime type into two lists and each kind gets its own typed array.
			// Entries of any other type, and null entries, match neither test and are dropped. For
			// example, [simple, compound, simple] yields a SimpleFilter array of length 2 and a
			// CompoundFilter array of length 1, each keeping its input order.
			if (ci.FilterList != null && ci.FilterList.Length > 0)
			{
				ArrayList sfl = new ArrayList();
				ArrayList cfl = new ArrayList();
				for (i = 0; i < ci.FilterList.Length; i++)
				{//has to process one by one
					if (ci.FilterList[i] is com.teltatro.miaware.clientsdk.stub.SimpleFilterType)
						sfl.Add(ci.FilterList[i]);
					else if (ci.FilterList[i] is com.teltatro.miaware.clientsdk.stub.CompoundFilterType)
						cfl.Add(ci.FilterList[i]);
				}
				// An array is created only when at least one filter of that kind was found, so a
				// category with only compound filters leaves SimpleFilter null.
				if (sfl.Count > 0)
				{
					this.SimpleFilter = new SimpleFilter[sfl.Count];
					for (i = 0; i < sfl.Count; i++)
					{
						this.SimpleFilter[i] = new SimpleFilter((com.teltatro.miaware.clientsdk.stub.SimpleFilterType) sfl[i]);
					}
				}
				if (cfl.Count > 0)
				{
					this.CompoundFilter = new CompoundFilter[cfl.Count];
					for (i = 0; i < cfl.Count; i++)
					{
						this.CompoundFilter[i] = new CompoundFilter((com.teltatro.miaware.clientsdk.stub.CompoundFilterType) cfl[i]);
					}
				}
			}

			// Unlike the filter lists, this array keeps the input length, and a null input entry
			// leaves a null slot at the same index, so elements also need null checks.
			if (ci.DirectQueryList != null && ci.DirectQueryList.Length > 0)
			{
				m_directQueryList = new DirectQueryDefinition[ci.DirectQueryList.Length];
				for (i = 0; i < ci.DirectQueryList.Length; i++)
				{
					if (ci.DirectQueryList[i] != null)
					{
						m_directQueryList[i] = new DirectQueryDefinition(ci.DirectQueryList[i]);
					}
				}
			}

			// Same rule as the direct queries: one slot per input entry, with null entries kept as
			// null slots.
			if (ci.RuntimeParameterList != null && ci.RuntimeParameterList.Length > 0)
			{
				m_runtimeParameterList = new com.teltatro.miaware.clientsdk.common.RuntimeParameter[ci.RuntimeParameterList.Length];
				for (i = 0; i < ci.RuntimeParameterList.Length; i++)
				{
					if (ci.RuntimeParameterList[i] != null)
					{
						m_runtimeParameterList[i] = new com.teltatro.miaware.clientsdk.common.RuntimeParameter(ci.RuntimeParameterList[i]);
					}
				}
			}
		}

		public Attribute[] Attribute
		{
			get { return m_Attribute; }
			set { m_Attribute = value; }
		}

		public SimpleFilter[] SimpleFilter
		{
			get { return m_SimpleFilter; }
			set { m_SimpleFilter = value; }
		}

		public CompoundFilter[] CompoundFilter
		{
			get { return m_CompoundFilter; }
			set { m_CompoundFilter = value; }
		}

		public DirectQueryDefinition[] DirectQueryList
		{
			get { return m_directQueryList; }
			set { m_directQueryList = value; }
		}

		public com.teltatro.miaware.clientsdk.common.RuntimeParameter[] RuntimeParameterList
		{
			get { return m_runtimeParameterList; }
			set { m_runtimeParameterList = value; }
		}

		public virtual string DirectoryType
		{
			get { return m_DirectoryType; }
			set { m_DirectoryType = value; }
		}

		public virtual string DirectoryPathname
		{
			get { return m_DirectoryPathname; }
			set { m_DirectoryPathname = value; }
		}
	}

	/// <summary>
	/// Base for filters sent to the server; toXLS converts an SDK filter into its stub form, and
	/// CombineTemplateFilter nests these to build trees.
	/// </summary>
	public abstract class TemplateFilter
	{
		public abstract com.teltatro.miaware.clientsdk.stub.AbstractTemplateFilterType toXLS();
	}

	public class CombineTemplateFilter:TemplateFilter
	{
		/// <summary>
		/// Starts as unknown, the value toXLS checks to decide whether to set the operator on the
		/// output.
		/// </summary>
		private com.teltatro.miaware.clientsdk.stub.LogicalOperatorType m_operator = com.teltatro.miaware.clientsdk.stub.LogicalOperatorType.unknown;

		private TemplateFilter[] m_templateFilter;
		public virtual com.teltatro.miaware.clientsdk.stub.LogicalOperatorType Operator
		{
			get { return m_operator; }
			set { m_operator = value; }
		}

		public virtual TemplateFilter[] TemplateFilter
		{
			get { return m_templateFilter; }
			set { m_templateFilter = value; }
		}

		public CombineTemplateFilter()
		{
		}

		/// <summary>
		/// Builds the stub tree depth first: a nested CombineTemplateFilter calls this same method,
		/// so a tree of any depth becomes a matching stub tree. The output child array has the same
		/// length as the input.
		/// </summary>
		public override com.teltatro.miaware.clientsdk.stub.AbstractTemplateFilterType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.CombineTemplateFilterType ctf = new com.teltatro.miaware.clientsdk.stub.CombineTemplateFilterType();
			// unknown means no operator was chosen, so the operator stays unset in the output.
			if (m_operator != com.teltatro.miaware.clientsdk.stub.LogicalOperatorType.unknown)
			{
				ctf.@operator = m_operator;
			}
			if (m_templateFilter != null && m_templateFilter.Length > 0)
			{
				ctf.TemplateFilter = new com.teltatro.miaware.clientsdk.stub.AbstractTemplateFilterType[m_templateFilter.Length];
				for (int i = 0; i < m_templateFilter.Length; i++)
				{
					// Only the two known subclasses are converted; a null child or any other
					// TemplateFilter subclass leaves a null slot at that index.
					if (m_templateFilter[i] is CombineTemplateFilter)
					{
						ctf.TemplateFilter[i] = ((CombineTemplateFilter) m_templateFilter[i]).toXLS();
					}
					else if (m_templateFilter[i] is SimpleTemplateFilter)
					{
						ctf.TemplateFilter[i] = ((SimpleTemplateFilter) m_templateFilter[i]).toXLS();
					}
				}

			}
			return ctf;
		}
	}

	/// <summary>
	/// Wraps a stub compound filter, recursing into nested compound filters so the whole filter
	/// tree is converted in one constructor call.
	/// </summary>
	public class CompoundFilter:Filter
	{
		private com.teltatro.miaware.clientsdk.stub.LogicalOperatorType m_AtOperator;
		private com.teltatro.miaware.clientsdk.stub.FilterDefinitionType m_FilterDefinitionType;
		private Filter[] m_Filter;
		private string m_ID;
		private bool m_typeSpecified;

		public CompoundFilter(com.teltatro.miaware.clientsdk.stub.CompoundFilterType cT)
		{
			if (cT.ID != null)
			{
				this.ID = cT.ID;
			}
			// Positions are kept here: the array matches the input length, and unrecognised or
			// null entries leave nulls at their index. This differs from CategoryInfo, which drops
			// such entries.
			if (cT._Filter != null && cT._Filter.Length > 0)
			{
				this.Filter = new Filter[cT._Filter.Length];
				for (int i = 0; i < cT._Filter.Length; i++)
				{
					if (cT._Filter[i] is com.teltatro.miaware.clientsdk.stub.SimpleFilterType)
					{
						this.Filter[i] = new SimpleFilter((com.teltatro.miaware.clientsdk.stub.SimpleFilterType) cT._Filter[i]);
					}
					else if (cT._Filter[i] is com.teltatro.miaware.clientsdk.stub.CompoundFilterType)
					{
						this.Filter[i] = new CompoundFilter((com.teltatro.miaware.clientsdk.stub.CompoundFilterType)cT._Filter[i]);
					}
				}
			}			
			// Operator, type and the typeSpecified flag are copied unconditionally. The flag
			// travels with the type so the object still records whether the server actually gave a
			// type.
			this.LogicalOperator = cT.@operator;
			this.FilterDefinitionType = cT.type;
			this.TypeSpecified = cT.typeSpecified;
		}

		public com.teltatro.miaware.clientsdk.stub.LogicalOperatorType LogicalOperator
		{
			get { return m_AtOperator; }
			set { m_AtOperator = value; }
		}

		public com.teltatro.miaware.clientsdk.stub.FilterDefinitionType FilterDefinitionType
		{
			get { return m_FilterDefinitionType; }
			set { m_FilterDefinitionType = value; }
		}

		public Filter[] Filter
		{
			get { return m_Filter; }
			set { m_Filter = value; }
		}

		public string ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}

		private bool TypeSpecified
		{
			get { return m_typeSpecified; }
			set { m_typeSpecified = value; }
		}

	}

	/// <summary>
	/// Describes two optional sub-requests, a directory listing and a category description; toXLS
	/// includes each only when one of its identifying fields is set.
	/// </summary>
	public class DirectoryGetCapabilitiesRequest: com.teltatro.miaware.clientsdk.common.Request
	{

		private string m_DirectoryType;
		private string m_DirectoryPathname;
		private bool m_DirectoryFull = false;
		/// <summary>
		/// Holds the directory type for the category-info sub-request; toXLS writes it into that
		/// part's directoryType field.
		/// </summary>
		private string m_CategoryInfo;
		private string m_CategoryPathname;
		private bool m_returnDirectQuery = false;
		private bool m_returnRuntimeParameter = false;

		public DirectoryGetCapabilitiesRequest()
		{
			DirectoryFull = false;
		}

		public virtual string DirectoryType
		{
			get { return m_DirectoryType; }
			set { m_DirectoryType = value; }
		}

		public virtual string DirectoryPathname
		{
			get { return m_DirectoryPathname; }
			set { m_DirectoryPathname = value; }
		}

		public virtual bool DirectoryFull
		{
			get { return m_DirectoryFull; }
			set { m_DirectoryFull = value; }
		}

		public virtual string CategoryInfo
		{
			get { return m_CategoryInfo; }
			set { m_CategoryInfo = value; }
		}

		public virtual string CategoryPathname
		{
			get { return m_CategoryPathname; }
			set { m_CategoryPathname = value; }
		}

		public virtual bool returnDirectQuery
		{
			get { return m_returnDirectQuery; }
			set { m_returnDirectQuery = value; }
		}

		public virtual bool returnRuntimeParameter
		{
			get { return m_returnRuntimeParameter; }
			set { m_returnRuntimeParameter = value; }
		}

        /// <summary>
        /// Copies the header fields from the base request, then adds sub-requests by the null
        /// checks below. For example, setting only CategoryPathname yields a CategoryInfoRequest
        /// and no DirectoryListRequest. Setting nothing yields request parameters with neither
        /// part.
        /// </summary>
        public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
        {
            com.teltatro.miaware.clientsdk.stub.RequestType brt = new com.teltatro.miaware.clientsdk.stub.RequestType();
            brt.methodName = this.MethodName;
            brt.requestID = this.RequestID;
            brt.version = this.Version;
            com.teltatro.miaware.clientsdk.stub.DirectoryGetCapabilitiesRequestType rps = new com.teltatro.miaware.clientsdk.stub.DirectoryGetCapabilitiesRequestType();
            if (this.DirectoryType != null || this.DirectoryPathname != null)
            {
                com.teltatro.miaware.clientsdk.stub.DirectoryListRequestType dlrt = new com.teltatro.miaware.clientsdk.stub.DirectoryListRequestType();
                if (this.DirectoryType != null)
                {
                    dlrt.directoryType = this.DirectoryType;
                }
                if (this.DirectoryPathname != null)
                {
                    dlrt.pathname = this.DirectoryPathname;
                }
                // Sent whenever the directory part is built, with false as the default; it has no
                // effect on its own if neither DirectoryType nor DirectoryPathname is set.
                dlrt.full = DirectoryFull;
                
                rps.DirectoryListRequest = dlrt;
            }
            if (this.CategoryInfo != null || this.CategoryPathname != null)
            {
                com.teltatro.miaware.clientsdk.stub.CategoryInfoRequestType cirt = new com.teltatro.miaware.clientsdk.stub.CategoryInfoRequestType();
                if (this.CategoryInfo != null)
                {
                    cirt.directoryType = this.CategoryInfo;
                }
                if (this.CategoryPathname != null)
                {
                    cirt.pathname = this.CategoryPathname;
                }
                // Both flags go out only inside the category part, so setting returnDirectQuery
                // without a category type or pathname sends nothing.
                cirt.returnDirectQuery = m_returnDirectQuery;
                cirt.returnRuntimeParameter = m_returnRuntimeParameter;
                rps.CategoryInfoRequest = cirt;
            }
            brt._RequestParameters = rps;
            return brt;
        }

    }

    /// <summary>
    /// Mirrors the request: each part exists only if the server returned it.
    /// </summary>
    public class DirectoryGetCapabilitiesResponse:com.teltatro.miaware.clientsdk.common.Response
    {
		private CategoryInfo m_CategoryInfo;
		private DirectoryList m_DirectoryList;

		/// <summary>
		/// A server reply holding only the directory list leaves CategoryInfo null, and the reverse
		/// also holds, so callers must check whichever part they asked for.
		/// </summary>
		public DirectoryGetCapabilitiesResponse(com.teltatro.miaware.clientsdk.stub.DirectoryGetCapabilitiesResponseType dca)
		{
			com.teltatro.miaware.clientsdk.stub.DirectoryListResponseType dlrt = dca.DirectoryListResponse;
			if (dlrt != null)
				this.DirectoryList = new DirectoryList(dlrt);

			com.teltatro.miaware.clientsdk.stub.CategoryInfoResponseType ci = dca.CategoryInfoResponse;
			if (ci != null)
				this.CategoryInfo = new CategoryInfo(ci);
		}

		public virtual CategoryInfo CategoryInfo
		{
			get { return m_CategoryInfo; }
			set { m_CategoryInfo = value; }
		}

		public virtual DirectoryList DirectoryList
		{
			get { return m_DirectoryList; }
			set { m_DirectoryList = value; }
		}

    }

	/// <summary>
	/// Flattened view of a directory listing: subdirectory names as plain strings plus the
	/// categories found at the given pathname.
	/// </summary>
	public class DirectoryList
	{
		private string[] m_Directories;
		private Category[] m_Category;
		private string m_Pathname;
		private string m_Type;

		public DirectoryList(com.teltatro.miaware.clientsdk.stub.DirectoryListResponseType dlR)
		{
			if (dlR.directoryType != null)
			{
				this.Type = dlR.directoryType;
			}
			if (dlR.pathname != null)
			{
				this.Pathname = dlR.pathname;
			}
			
			// Only the name of each directory entry is kept; a null entry leaves a null name at
			// the same index.
			if (dlR.Directory != null && dlR.Directory.Length > 0)
			{
				this.Directories = new string[dlR.Directory.Length];
				for (int i = 0; i < dlR.Directory.Length; i++)
				{
					if (dlR.Directory[i] != null)
					{
						this.Directories[i] = dlR.Directory[i].directoryName;
					}
				}
			}
			// Categories keep their input positions too, with null entries left as null slots.
			if (dlR.Category != null && dlR.Category.Length > 0)
			{
				this.Category = new Category[dlR.Category.Length];
				for (int i = 0; i < dlR.Category.Length; i++)
				{
					if (dlR.Category[i] != null)
					{
						this.Category[i] = new Category(dlR.Category[i]);
					}
				}
			}
		}

		public virtual string[] Directories
		{
			get { return m_Directories; }
			set { m_Directories = value; }
		}

		public virtual Category[] Category
		{
			get { return m_Category; }
			set { m_Category = value; }
		}

		public virtual string Pathname
		{
			get { return m_Pathname; }
			set { m_Pathname = value; }
		}

		public virtual string Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		/// <summary>
		/// Returns false regardless of how many entries Category holds.
		/// </summary>
		public virtual bool hasSubCategories()
		{
			return false;
		}
	}
}
