using System;
using System.Collections.Generic;
using System.Windows.Input;
using DriveTimeApi;
using DriveTimeApi.Service;
using TeltaTro.Types.Data;

namespace DriveTime
{
	/// <summary>
	/// Carries everything one drive time job needs: the request parameters, the input and output
	/// tables, and the commands run after output.
	/// </summary>
	public class DriveTimeTaskInput
	{
		public DriveTimeTaskInput()
		{
			// The list starts empty rather than null, so callers can add fields without a check.
			OptionalOutFields = new List<string>();
			OutputTableFormat = DataFormat.Native;
			Append = false;
			DeleteInputTable = false;
		}

		/// <summary>
		/// Api parameters for the drive time request
		/// </summary>
		public DriveTimeApiParamBase ApiParam { get; set; }

		/// <summary>
		/// The name of the column that uniquely identifies each record in input table. Format is 'Table about which the column's part' + '.' + 'the column which identifies unique records in table'
		/// </summary>
		public String UniqueId1 { get; set; }

		public string UniqueId2 { get; set; }

		public IList<string> OptionalOutFields { get; set; }

		public DataFormat OutputTableFormat { set; get; }

		public string OutputTablePath { get; set; }

		public bool Append { get; set; }

		public string OriginalInputTableAlias { get; set; }

		public string OriginalInputTablePath { get; set; }

		public string InputTablePath { get; set; }

		public string InputTableAlias { get; set; }

		public bool DeleteInputTable { get; set; }

        //MI-6816 added drivetime type
        public string DriveTimeType { get; set; }

        public DriveTimeService Service { get; set; }

		/// <summary>
		/// Appending is the only case that runs in a transaction, so changing Append also changes
		/// this value.
		/// </summary>
		public bool UseTransaction
		{
			get { return Append; }
		}

        /// <summary>
        /// The commands to execute when the output is processed
        /// </summary>
        public ICommand ProcessOutputCommand { get; set; }
		/// <summary>
		/// The commands to execute when the output fails
		/// </summary>
		public ICommand RevertOutputCommand { get; set; }
		/// <summary>
		/// The commands to execute when the output succeeds
		/// </summary>
		public ICommand CommitOutputCommand { get; set; }
	}
}
