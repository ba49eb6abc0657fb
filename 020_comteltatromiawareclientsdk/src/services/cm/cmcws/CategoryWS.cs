using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
    /// <summary>
    /// Concrete ICategory. A category under a parent travels under its dotted path, such as
    /// "a.b" for category b under a, which is how IDomain.GetCategory looks it up.
    /// </summary>
    public class CategoryWS : ICategory
    {
        private IDomain m_domain;
        private ICategory m_parent;
        private string m_name;
        private string m_description;

        internal CategoryWS(IDomain domain, ICategory parent, string name, string description)
        {
            m_domain = domain;
            m_parent = parent;
            m_name = name;
            m_description = description;
        }

        internal CategoryWS(IDomain domain, ICategory parent, CMCCategoryType category)
            : this(domain, parent, category.name, category.description)
        {
        }

        public IDomain Domain
        {
            get { return m_domain; }
        }

        public ICategory Parent
        {
            get { return m_parent; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        internal AddCategoryRequestType ToAddCategoryRequestType()
        {
            AddCategoryRequestType req = new AddCategoryRequestType();
            req.enterpriseName = m_domain.EnterpriseName;
            req.domainName = m_domain.Name;
            req.category = new CMSCategoryType();
            req.category.categoryName = m_parent != null ? m_parent.Name + "." + m_name : m_name;
            req.category.description = m_description;
            return req;
        }

        public override string ToString()
        {
            return Name + ", " + Description;
        }
    }
}
