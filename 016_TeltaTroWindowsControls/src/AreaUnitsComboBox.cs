/*
 * Lists the display name of each AreaUnit value in a drop-down and converts the chosen name back
 * to its unit. Setup must run before the list holds anything; it makes the list select-only and
 * sorted, and stores each unit-to-name pair in _areaUnitNames for the AreaUnit getter to search.
 * The setter selects the item whose text exactly matches the unit's name. In design mode Setup
 * does nothing and the getter reports SquareKilometer.
 */
using System;
using System.Collections;
using TeltaTro.Geometry;
using System.ComponentModel;


namespace TeltaTro.Windows.Controls
{	
	/// <summary>
	/// A combo box that provides the area units to the user in 
	/// a combo box
	/// </summary>
	public class AreaUnitsComboBox : ComboBox
	{       
        private Hashtable _areaUnitNames;

		public AreaUnitsComboBox()
		{
		}

		public void Setup()
		{
            if (DesignMode) { return; }

            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // Sorting means an item's index no longer follows enum order, so the getter finds the
            // unit by its name, not by its position.
            Sorted = true;
            _areaUnitNames = new Hashtable(16);
            System.Array areaunits = Enum.GetValues(typeof(AreaUnit));
            Items.Clear();
            foreach (AreaUnit aux in areaunits)
            {
                switch (aux)
                {
                    default:
                        this.Items.Add(CoordSys.AreaUnitName(aux));
                        this._areaUnitNames.Add(aux, CoordSys.AreaUnitName(aux));
                        break;
                }
            }

        }

        [
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public TeltaTro.Geometry.AreaUnit AreaUnit
		{
            get
            {
                if (DesignMode) { return TeltaTro.Geometry.AreaUnit.SquareKilometer; }

                // This is the result when nothing is selected or the selected text matches no
                // stored name.
                TeltaTro.Geometry.AreaUnit au = TeltaTro.Geometry.AreaUnit.SquareKilometer;
                if (this.SelectedIndex != -1)
                {
                    string name = (string)Items[SelectedIndex];
                    if (name != null)
                    {
                        IDictionaryEnumerator enumerator = _areaUnitNames.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            if (name.Equals((string)enumerator.Value))
                            {
                                au = (TeltaTro.Geometry.AreaUnit)enumerator.Key;
                                break;
                            }
                        }
                    }
                }
                return au;
            }
            set
            {
                if (!DesignMode)
                {
                    string name = TeltaTro.Geometry.CoordSys.AreaUnitName(value);
                    int index = FindStringExact(name);
                    // If the name is not in the list, as before Setup, the current selection stays
                    // unchanged.
                    if (index != -1) { SelectedIndex = index; }
                }
            }
        }
	}
}
