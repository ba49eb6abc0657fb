using System;
using TeltaTro.Data;

namespace TeltaTro.Application
{
    /// <summary>
    /// Internal class to provide access to the version information in the revision file.
    /// </summary>
    internal class RevisionInfo
    {
        /// <summary>
        /// Revision number
        /// </summary>
        public string RevisionNumber
        {
            get
            {
                return RevisionInformation.RevisionNumber;
            }
        }
        /// <summary>
        /// Branch name
        /// </summary>
        public string Branch
        {
            get
            {
                return RevisionInformation.Branch;
            }
        }

        /// <summary>
        /// Repository URL
        /// </summary>
        public string SvnRepoUrl
        {
            get
            {
                return RevisionInformation.SvnRepositoryUrl;
            }
        }

        /// <summary>
        /// Username that they system compiled under
        /// </summary>
        public string SvnUserName
        {
            get
            {
                return RevisionInformation.UserName;
            }
        }

        /// <summary>
        /// Name of computer where the given build happened
        /// </summary>
        public string ComputerName
        {
            get
            {
                return RevisionInformation.ComputerName;
            }
        }

        /// <summary>
        /// Date the build was created
        /// </summary>
        public DateTime BuildDate
        {
            get
            {
                // An unparsable build date yields DateTime.MinValue rather than throwing.
                DateTime dt;
                DateTime.TryParse(RevisionInformation.BuildDate, out dt);
                return dt;
            }
        }

        /// <summary>
        /// Type of build (ie release(export), internal, etc.)
        /// </summary>
        public BuildTypes BuildType
        {
            get
            {
                // Throws if the stored build type text does not match a BuildTypes member name.
                return (BuildTypes)Enum.Parse(typeof(BuildTypes), RevisionInformation.BuildType);
            }
        }

        /// <summary>
        /// Build Version ID
        /// </summary>
        public string BuildVersion
        {
            get
            {
                return RevisionInformation.BuildVersionID;
            }
        }

        /// <summary>
        /// Show Build Version
        /// </summary>
        public bool ShowBuildVersion
        {
            get
            {
                return RevisionInformation.ShowBuildVersion;
            }
        }
    }
}
