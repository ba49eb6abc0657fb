using System;
using System.Collections;
using System.Xml.Linq;
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
    /// <summary>
    /// Function per WFS 1.0.0
    /// </summary>
    public class Function
    {
        /// <summary>
        /// Function descriptor from the service's capabilities; NumArgs and Name are always
        /// available, while Arguments and ReturnType are readable only when the version is not
        /// "1.0.0".
        /// </summary>
        private int _numArgs;
        private string _name;
        private IList _arguments;
        private FunctionReturnType _returnType;
        private string _wfs_version;

        /// <summary>
        /// Function
        /// </summary>
        /// <param name="numArgs"></param>
        /// <param name="name"></param>
        public Function(int numArgs, string name) : this(numArgs, name, null, null, "1.0.0") { }

        /// <summary>
        /// Function
        /// </summary>
        /// <param name="numArgs"></param>
        /// <param name="name"></param>
        /// <param name="arguments"></param>
        /// <param name="returnType"></param>
        /// <param name="wfs_version"></param>
        public Function(int numArgs, string name, IList arguments, FunctionReturnType returnType, string wfs_version)
        {
            // Only the name is validated; arguments, return type and version may all be null.
            if (name == null)
                throw new ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException", "name"));

            _numArgs = numArgs;
            _name = name;
            _arguments = arguments;
            _returnType = returnType;
            _wfs_version = wfs_version;
        }

        /// <summary>
        /// NumArgs
        /// </summary>
        public int NumArgs => _numArgs;

        /// <summary>
        /// Name
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Arguments
        /// </summary>
        public IList Arguments
        {
            // Reading this when the version is "1.0.0" throws instead of returning null, so
            // callers must check WfsVersion first.
            get
            {
                // The comparison is exact and case-sensitive, so any version string other than
                // "1.0.0" reaches the stored list.
                if (_wfs_version.Equals("1.0.0"))
                    throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", "Function.Arguments", "1.0.0"));

                return _arguments; // this is only for 1.1.0
            }
        }

        /// <summary>
        /// ReturnType
        /// </summary>
        public FunctionReturnType ReturnType
        {
            // This follows the same version rule as Arguments: it throws for "1.0.0" rather than
            // returning null.
            get
            {
                if (_wfs_version.Equals("1.0.0"))
                    throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", "Function.ReturnType", "1.0.0"));

                return _returnType; // this is only for 1.1.0
            }
        }

        /// <summary>
        /// WfsVersion
        /// </summary>
        public string WfsVersion => _wfs_version;
    }

    /// <summary>
    /// Return Type
    /// </summary>
    public class FunctionReturnType : QName
    {
        /// <summary>
        /// QName
        /// </summary>
        /// <param name="nameSpace"></param>
        /// <param name="name"></param>
        public FunctionReturnType(XNamespace nameSpace, string name) : base(nameSpace, name) { }

        /// <summary>
        /// QName
        /// </summary>
        /// <param name="nameWithNameSpace"></param>
        /// <param name="parentElementNode"></param>
        public FunctionReturnType(string nameWithNameSpace, XElement parentElementNode) : base(nameWithNameSpace, parentElementNode) { }
    }

    /// <summary>
    /// Function Argument
    /// </summary>
    public class FunctionArgument
    {
        /// <summary>
        /// Holds a single argument's name plus its type split into a namespace and a local name.
        /// </summary>
        private string _argName;
        private string _argTypeName;
        private XNamespace _argTypeNameSpace;

        /// <summary>
        /// Function Argument
        /// </summary>
        /// <param name="argName"></param>
        /// <param name="typeWithNameSpace"></param>
        /// <param name="elementNode"></param>
        public FunctionArgument(string argName, string typeWithNameSpace, XElement elementNode)
        {
            // The type is split on every colon, so "gml:Point" gives two parts, while "a:b:c"
            // gives three and matches neither branch.
            string[] sXType = typeWithNameSpace.Split(':');

            // The prefix is resolved against the in-scope declarations of the given element; an
            // undeclared prefix leaves the namespace null.
            if (sXType.Length == 2)
            {
                _argTypeNameSpace = elementNode.GetNamespaceOfPrefix(sXType[0]);
                _argTypeName = sXType[1];
            }
            else if (sXType.Length == 1)
            {
                // An unprefixed type carries no namespace, and no default namespace is looked up.
                _argTypeNameSpace = null;
                _argTypeName = sXType[0];
            }

            // The name is stored even when the type string matched neither form, in which case the
            // type fields stay null.
            _argName = argName;
        }

        /// <summary>
        /// ArgumentName
        /// </summary>
        public string ArgumentName => _argName;

        /// <summary>
        /// ArgumentTypeName
        /// </summary>
        public string ArgumentTypeName => _argTypeName;

        /// <summary>
        /// ArgumentTypeNameSpace
        /// </summary>
        public XNamespace ArgumentTypeNameSpace => _argTypeNameSpace;
    }

    /// <summary>
    /// GetCapabilitiesType
    /// </summary>
    public class GetCapabilitiesType : AbstractRequestType
    {
        /// <summary>
        /// Accepts a list of supported operations
        /// </summary>
        /// <param name="dcpTypes"></param>
        public GetCapabilitiesType(IList dcpTypes) : base(dcpTypes) { }
    }

    /// <summary>
    /// GetFeature Type
    /// </summary>
    public class GetFeatureType : AbstractRequestType
    {
        private IList _resultFormats;

        /// <summary>
        /// GetFeatureType
        /// </summary>
        /// <param name="resultFormats"></param>
        /// <param name="dcpTypes"></param>
        public GetFeatureType(IList resultFormats, IList dcpTypes) : base(dcpTypes)
        {
            // The null check runs before the count check, so null gets ArgumentNullException and
            // an empty list gets ArgumentOutOfRangeException.
            if (resultFormats == null)
                throw new ArgumentNullException("resultFormats", Session.Current.Resources.GetString("ArgumentNullException", "resultFormats"));
            
            // At least one result format is required; the list is kept by reference, not copied.
            if (resultFormats.Count == 0)
                throw new ArgumentOutOfRangeException("resultFormats", 
                    Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ListTooSmall", "resultFormats", 1));
            
            _resultFormats = resultFormats;
        }

        /// <summary>
        /// ResultFormats
        /// </summary>
        public IList ResultFormats => _resultFormats;
    }

    /// <summary>
    /// GetFeatureWithLock Type
    /// </summary>
    public class GetFeatureWithLockType : AbstractRequestType
    {
        private IList _resultFormats;

        /// <summary>
        /// GetFeatureWithLockType
        /// </summary>
        /// <param name="resultFormats"></param>
        /// <param name="dcpTypes"></param>
        public GetFeatureWithLockType(IList resultFormats, IList dcpTypes) : base(dcpTypes)
        {
            // These are the same rules as for GetFeatureType: the list must be non-null and hold
            // at least one format.
            if (resultFormats == null)
                throw new ArgumentNullException("resultFormats", Session.Current.Resources.GetString("ArgumentNullException", "resultFormats"));
            
            if (resultFormats.Count == 0)
                throw new ArgumentOutOfRangeException("resultFormats",
                    Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ListTooSmall", "resultFormats", 1));

            _resultFormats = resultFormats;
        }

        /// <summary>
        /// ResultFormats
        /// </summary>
        public IList ResultFormats => _resultFormats;
    }

    /// <summary>
    /// HTTP
    /// </summary>
    public class Http : DcpType
    {
        /// <summary>
        /// Either URL may be null; the constructor does no checking.
        /// </summary>
        private string _get;
        private string _post;
        /// <summary>
        /// HTTP DcpType
        /// </summary>
        /// <param name="Get"></param>
        /// <param name="post"></param>
        public Http(string Get, string post)
        {
            _get = Get;
            _post = post;
        }

        /// <summary>
        /// Get
        /// </summary>
        public string Get { get { return _get; } }

        /// <summary>
        /// Post
        /// </summary>
        public string Post { get { return _post; } }

        /// <summary>
        /// DcpTypeType
        /// </summary>
        public override DcpType.Type DcpTypeType
        {
            get { return DcpType.Type.HTTP; }
        }
    }
}
