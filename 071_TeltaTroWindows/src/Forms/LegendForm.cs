/*
 * A floating form that shows the legend of one map in a LegendControl filling the form. The
 * control is built in the constructor from the map passed in. On load, the title is set from the
 * map name and the control is redrawn. The form icon comes from a static property shared by every
 * instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Mapping;

using TeltaTro.Windows.Framework.FloatingFormLib;

using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Forms
{
	/// <summary>
	/// Summary description for LegendForm.
	/// </summary>
	public class LegendForm : TeltaTro.Windows.Framework.FloatingForm
	{
		/// <summary>
		/// Static, so one value applies to every instance; each form picks it up only when it is
		/// constructed.
		/// </summary>
		private static Icon _formIcon;

		private TeltaTro.Windows.Controls.LegendControl _legendControl;
		private TeltaTro.Mapping.Map _map = null;

		public LegendForm (TeltaTro.Mapping.Map map)
		{
			_map = map;
			// The icon is read here, so FormIcon has to be set before a form is created for that
			// form to show it.
			this.Icon = _formIcon;
			Initialize();
		}

		public TeltaTro.Windows.Controls.LegendControl LegendControl
		{
			get
			{
				return _legendControl;
			}
		}

		public static Icon FormIcon
		{
			get
			{
				return _formIcon;
			}
			set
			{
				_formIcon = value;
			}
		}

		/// <summary>
		/// By load time the control exists, so the title can be set and the legend repainted.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if (_legendControl != null)
			{
				TeltaTro.Mapping.Legends.Legend oLegend = _legendControl.Legend;
			}
			SetTitle ();
			_legendControl.Invalidate ();
		}

		void Initialize()
		{
			// LegendControl
			this._legendControl = new LegendControl(_map);
			this._legendControl.Location = new System.Drawing.Point(0, 0);
			this._legendControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._legendControl.Name = "_legendControl";
			this._legendControl.TabIndex = 1;
			// The size is set once here; after that, docking keeps the control matched to the
			// form.
			this._legendControl.Size = this.Size;

			this.Controls.Add(_legendControl);

		}

		#region localized routines
		void SetTitle () 
		{
			// The map's name with " Legend" appended.
			Text = _map.Name	+ " Legend";
		}

		#endregion

	}
}
