/*
 * Lets a user build a list of filter conditions, each a condition name picked from a combo box
 * paired with a value typed into a validated text box, joined by And or Or. Initialize loads the
 * choices and any existing pairs and turns editing on; Deinitialize clears everything and turns it
 * off. Each row is an immutable ConditionValue whose display text depends on its position and the
 * And/Or choice, so edits replace rows instead of changing them, and rows before the last are
 * re-created when their neighbours or the conjunction change. The _ignoreChanges flag keeps the
 * control's own handlers inert while it changes its child controls itself. User edits raise
 * Modified, and DefaultValue lets the host supply the value for new rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using TeltaTro.Browser;
using TeltaTro.Data;
using System.Windows.Forms;


namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Implements IConditionValueList so each ConditionValue can ask for its position, the row
	/// count and the current ConditionType when it formats itself.
	/// </summary>
	public class ConditionFiltersControl : System.Windows.Forms.UserControl, IConditionValueList
    {
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonRemoveAll;
        private System.Windows.Forms.Label labelSelectStatement;
        private System.Windows.Forms.ListBox listBoxConditionValues;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Condition name given to rows created by Add; null after Deinitialize.
        /// </summary>
        private string _defaultCondition;
        /// <summary>
        /// Set while the control writes to its own list, combo box, text box or radio buttons, so
        /// their change handlers skip work and raise no Modified; every writer clears it in a
        /// finally block.
        /// </summary>
        private bool _ignoreChanges;
        private System.Windows.Forms.GroupBox groupBoxConditionValue;
        private System.Windows.Forms.Label labelConditional;
        private System.Windows.Forms.RadioButton radioButtonOr;
        private System.Windows.Forms.RadioButton radioButtonAnd;
        private ValidatedTextBox textBoxConditionValue;
        private System.Windows.Forms.ComboBox comboBoxConditions;
        /// <summary>
        /// True between Initialize and Deinitialize; while false, UpdateEnabledState disables every
        /// input.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Deinitialize(null) puts a new control in the uninitialized state, with every input
        /// disabled until Initialize is called.
        /// </summary>
        public ConditionFiltersControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Reset all state.
            Deinitialize(null);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxConditionValues = new System.Windows.Forms.ListBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemoveAll = new System.Windows.Forms.Button();
            this.labelSelectStatement = new System.Windows.Forms.Label();
            this.groupBoxConditionValue = new System.Windows.Forms.GroupBox();
            this.comboBoxConditions = new System.Windows.Forms.ComboBox();
            this.labelConditional = new System.Windows.Forms.Label();
            this.radioButtonAnd = new System.Windows.Forms.RadioButton();
            this.radioButtonOr = new System.Windows.Forms.RadioButton();
            this.textBoxConditionValue = new ValidatedTextBox();
            this.groupBoxConditionValue.SuspendLayout();
            this.SuspendLayout();
            // listBoxConditionValues
            this.listBoxConditionValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxConditionValues.Enabled = false;
            this.listBoxConditionValues.Location = new System.Drawing.Point(8, 24);
            this.listBoxConditionValues.Name = "listBoxConditionValues";
            this.listBoxConditionValues.Size = new System.Drawing.Size(152, 95);
            this.listBoxConditionValues.TabIndex = 2;
            this.listBoxConditionValues.SelectedIndexChanged += new System.EventHandler(this.listBox_ConditionValues_SelectedIndexChanged);
            // buttonRemove
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemove.Enabled = false;
            this.buttonRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRemove.Location = new System.Drawing.Point(168, 56);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(72, 23);
            this.buttonRemove.TabIndex = 4;
            this.buttonRemove.Text = "&Remove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // buttonAdd
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.Enabled = false;
            this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAdd.Location = new System.Drawing.Point(168, 24);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(72, 23);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // buttonRemoveAll
            this.buttonRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveAll.Enabled = false;
            this.buttonRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRemoveAll.Location = new System.Drawing.Point(168, 88);
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.Size = new System.Drawing.Size(72, 23);
            this.buttonRemoveAll.TabIndex = 5;
            this.buttonRemoveAll.Text = "Remove All";
            this.buttonRemoveAll.Click += new System.EventHandler(this.buttonRemoveAll_Click);
            // labelSelectStatement
            this.labelSelectStatement.AutoSize = true;
            this.labelSelectStatement.Location = new System.Drawing.Point(8, 8);
            this.labelSelectStatement.Name = "labelSelectStatement";
            this.labelSelectStatement.Size = new System.Drawing.Size(35, 16);
            this.labelSelectStatement.TabIndex = 1;
            this.labelSelectStatement.Text = "label3";
            // groupBoxConditionValue
            this.groupBoxConditionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxConditionValue.Controls.Add(this.textBoxConditionValue);
            this.groupBoxConditionValue.Controls.Add(this.comboBoxConditions);
            this.groupBoxConditionValue.Enabled = false;
            this.groupBoxConditionValue.Location = new System.Drawing.Point(8, 120);
            this.groupBoxConditionValue.Name = "groupBoxConditionValue";
            this.groupBoxConditionValue.Size = new System.Drawing.Size(232, 56);
            this.groupBoxConditionValue.TabIndex = 6;
            this.groupBoxConditionValue.TabStop = false;
            this.groupBoxConditionValue.Text = "Selected &Condition";
            // textBoxConditionValue
            this.textBoxConditionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxConditionValue.Enabled = false;
            this.textBoxConditionValue.Location = new System.Drawing.Point(152, 24);
            this.textBoxConditionValue.Name = "textBoxConditionValue";
            this.textBoxConditionValue.Size = new System.Drawing.Size(72, 20);
            this.textBoxConditionValue.TabIndex = 8;
            this.textBoxConditionValue.Text = "";
            this.textBoxConditionValue.Validator = null;
            this.textBoxConditionValue.TextChanged += new System.EventHandler(this.textBox_ConditionValue_TextChanged);
            // comboBoxConditions
            this.comboBoxConditions.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxConditions.Enabled = false;
            this.comboBoxConditions.Location = new System.Drawing.Point(8, 24);
            this.comboBoxConditions.Name = "comboBoxConditions";
            this.comboBoxConditions.Size = new System.Drawing.Size(136, 21);
            this.comboBoxConditions.TabIndex = 7;
            this.comboBoxConditions.SelectedIndexChanged += new System.EventHandler(this.comboBox_Conditions_SelectedIndexChanged);
            // labelConditional
            this.labelConditional.Enabled = false;
            this.labelConditional.Location = new System.Drawing.Point(8, 184);
            this.labelConditional.Name = "labelConditional";
            this.labelConditional.Size = new System.Drawing.Size(128, 16);
            this.labelConditional.TabIndex = 9;
            this.labelConditional.Text = "Display records where:";
            // radioButtonAnd
            this.radioButtonAnd.Checked = true;
            this.radioButtonAnd.Enabled = false;
            this.radioButtonAnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonAnd.Location = new System.Drawing.Point(8, 200);
            this.radioButtonAnd.Name = "radioButtonAnd";
            this.radioButtonAnd.Size = new System.Drawing.Size(128, 16);
            this.radioButtonAnd.TabIndex = 10;
            this.radioButtonAnd.TabStop = true;
            this.radioButtonAnd.Text = "A&ll conditions are true";
            this.radioButtonAnd.CheckedChanged += new System.EventHandler(this.OnAndOrCheckedChanged);
            // radioButtonOr
            this.radioButtonOr.Enabled = false;
            this.radioButtonOr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonOr.Location = new System.Drawing.Point(8, 216);
            this.radioButtonOr.Name = "radioButtonOr";
            this.radioButtonOr.Size = new System.Drawing.Size(120, 16);
            this.radioButtonOr.TabIndex = 11;
            this.radioButtonOr.Text = "An&y condition is true";
            this.radioButtonOr.CheckedChanged += new System.EventHandler(this.OnAndOrCheckedChanged);
            
            
            // ConditionFiltersControl
            this.Controls.Add(this.groupBoxConditionValue);
            this.Controls.Add(this.labelSelectStatement);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listBoxConditionValues);
            this.Controls.Add(this.buttonRemoveAll);
            this.Controls.Add(this.labelConditional);
            this.Controls.Add(this.radioButtonOr);
            this.Controls.Add(this.radioButtonAnd);
            this.Name = "ConditionFiltersControl";
            this.Size = new System.Drawing.Size(248, 240);
            this.Load += new System.EventHandler(this.ConditionFiltersControl_Load);
            this.groupBoxConditionValue.ResumeLayout(false);
            this.ResumeLayout(false);
				
        }
        #endregion

        /// <summary>
        /// Derives each child's Enabled from _initialized, the list selection and the row count.
        /// With one row selected, Add, Remove, Remove All, the list and the value editors are
        /// enabled, but the And/Or choice stays disabled because it needs at least two rows.
        /// </summary>
        private void UpdateEnabledState()
        {
            buttonAdd.Enabled = _initialized;

            buttonRemove.Enabled = _initialized && listBoxConditionValues.SelectedIndex >= 0;

            buttonRemoveAll.Enabled = _initialized && listBoxConditionValues.Items.Count > 0;

            labelSelectStatement.Enabled = true;

            listBoxConditionValues.Enabled = _initialized && listBoxConditionValues.Items.Count > 0;

            groupBoxConditionValue.Enabled = _initialized && listBoxConditionValues.SelectedIndex >= 0;
            comboBoxConditions.Enabled = _initialized && listBoxConditionValues.SelectedIndex >= 0;
            textBoxConditionValue.Enabled = _initialized && listBoxConditionValues.SelectedIndex >= 0;

            labelConditional.Enabled = _initialized && listBoxConditionValues.Items.Count > 1;
            radioButtonAnd.Enabled = _initialized && listBoxConditionValues.Items.Count > 1;
            radioButtonOr.Enabled = _initialized && listBoxConditionValues.Items.Count > 1;
        }

        /// <summary>
        /// Clears all content under _ignoreChanges so none of it is reported as an edit, then
        /// disables the inputs; Modified is not raised.
        /// </summary>
        public void Deinitialize(string selectStatement)
        {
            _ignoreChanges = true;
            try
            {
                _defaultCondition = null;

                labelSelectStatement.Text = selectStatement;

                listBoxConditionValues.Items.Clear();
                comboBoxConditions.Items.Clear();
                textBoxConditionValue.Text = null;
                // Returns the conjunction to And; the CheckedChanged handler is skipped because
                // the flag is still set.
                radioButtonAnd.Checked = true;
            }
            finally
            {
                _ignoreChanges = false;
            }

            _initialized = false;

            UpdateEnabledState();
        }

        /// <summary>
        /// Raised by GetDefaultValue each time Add creates a row; a handler puts the starting value
        /// into e.DefaultValue.
        /// </summary>
        public delegate void DefaultValueEventHandler(object sender, DefaultValueEventArgs e);
        public event DefaultValueEventHandler DefaultValue;

        /// <summary>
        /// Fills the condition choices, the conjunction and the rows, then enables editing without
        /// raising Modified. With rows present, selecting row 0 after the flag is cleared lets the
        /// list handler copy that row into the editors and update the enabled state; with no rows,
        /// UpdateEnabledState is called directly.
        /// </summary>
        public void Initialize(ITextValidator textValidator, string selectStatement, ConditionType conditionType, string[] conditions, string defaultCondition, string[][] existingConditionValues)
        {
            _ignoreChanges = true;
            try
            {
                textBoxConditionValue.Text = null;
                textBoxConditionValue.Validator = textValidator;

                labelSelectStatement.Text = selectStatement;

                comboBoxConditions.Items.Clear();
                comboBoxConditions.Items.AddRange(conditions);

                if (conditionType == ConditionType.And)
                    radioButtonAnd.Checked = true;
                else
                    radioButtonOr.Checked = true;

                _defaultCondition = defaultCondition;

                listBoxConditionValues.Items.Clear();

                if (existingConditionValues != null && existingConditionValues.Length > 0)
                {
                    foreach (string [] conditionValuePair in existingConditionValues)
                    {
                        // Element 0 is the condition and element 1 the value; pairs of any other
                        // length are dropped without notice.
                        if (conditionValuePair.Length == 2)
                        {
                            listBoxConditionValues.Items.Add(new ConditionValue(conditionValuePair[0], conditionValuePair[1], this));
                        }
                    }

                    // Refresh display strings in the list box
                    listBoxConditionValues.SelectedIndex = -1;
                    // The list box formats each row as it is added, when that row is still the
                    // last one, so every row gets the single or last sentence. Re-creating rows 0
                    // through Count-2 makes them show their conjunction: with three pairs, rows 0
                    // and 1 are refreshed and row 2 keeps its last-row text.
                    if (existingConditionValues.Length > 1)
                    {
                        for (int i = 0; i < listBoxConditionValues.Items.Count - 1; i++)
                        {
                            RefreshConditionValue(i);
                        }
                    }
                }
            }
            finally
            {
                _ignoreChanges = false;
            }

            // Set only after the flag is cleared, so the selection change below runs the list
            // handler with the control already initialized.
            _initialized = true;

            if (listBoxConditionValues.Items.Count == 0)
                UpdateEnabledState();

            else
                listBoxConditionValues.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds a row with the default condition and a value supplied by DefaultValue handlers,
        /// then selects it so the list handler loads it into the editors. The former last row was
        /// formatted without a conjunction, so it is refreshed: with rows 0 and 1, the new row gets
        /// index 2 and row 1 is re-created.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            _ignoreChanges = true;
            int index;
            try
            {
                index = listBoxConditionValues.Items.Add(new ConditionValue(_defaultCondition, GetDefaultValue(), this));
            }
            finally
            {
                _ignoreChanges = false;
            }

            listBoxConditionValues.SelectedIndex = index;

            if (index > 0)
                RefreshConditionValue(index - 1);

            comboBoxConditions.Focus();

            OnModified();
        }

        /// <summary>
        /// Removing the only row clears the list and disables the editors. Otherwise the selection
        /// moves to the row now at the removed index, or to the new last row when the last was
        /// removed, and that last row is refreshed so it loses its trailing conjunction; for
        /// example, removing row 2 of 3 selects and refreshes row 1.
        /// </summary>
        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            int index = listBoxConditionValues.SelectedIndex;

            if (index >= 0)
            {
                if (listBoxConditionValues.Items.Count == 1)
                {
                    // Clearing the selection first lets the list handler empty the editors before
                    // the rows go; UpdateEnabledState then runs again because the row count
                    // changed.
                    listBoxConditionValues.SelectedIndex = -1;
                    listBoxConditionValues.Items.Clear();
                    UpdateEnabledState();
                    buttonAdd.Focus();
                }
                else
                {
                    _ignoreChanges = true;
                    try
                    {
                        listBoxConditionValues.Items.RemoveAt(index);
                        if (index >= listBoxConditionValues.Items.Count)
                            index = listBoxConditionValues.Items.Count - 1;
                    }
                    finally
                    {
                        _ignoreChanges = false;
                    }

                    // Raises the list handler with the flag cleared, which loads the selected row
                    // into the editors and updates the enabled state.
                    listBoxConditionValues.SelectedIndex = index;
                    if (index >= 0 && index == listBoxConditionValues.Items.Count - 1)
                        RefreshConditionValue(index);

                    buttonRemove.Focus();
                }

                OnModified();
            }
        }

        /// <summary>
        /// Same clearing sequence as removing the last row; Modified is raised even when the list
        /// was already empty.
        /// </summary>
        private void buttonRemoveAll_Click(object sender, System.EventArgs e)
        {
            listBoxConditionValues.SelectedIndex = -1;
            listBoxConditionValues.Items.Clear();
            UpdateEnabledState();
            buttonAdd.Focus();

            OnModified();
        }

        /// <summary>
        /// Replaces the selected row with a new ConditionValue holding the chosen condition and the
        /// old value. Nothing happens while the flag is set, when no row is selected, or when the
        /// combo box has no selection.
        /// </summary>
        private void comboBox_Conditions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_ignoreChanges && listBoxConditionValues.SelectedIndex >= 0 && comboBoxConditions.SelectedIndex >= 0)
            {
                _ignoreChanges = true;
                try
                {
                    ConditionValue c = listBoxConditionValues.Items[listBoxConditionValues.SelectedIndex] as ConditionValue;
                    ConditionValue c2 = new ConditionValue(comboBoxConditions.Items[comboBoxConditions.SelectedIndex] as string, c.Value, this);
                    listBoxConditionValues.Items[listBoxConditionValues.SelectedIndex] = c2;
                }
                finally
                {
                    _ignoreChanges = false;
                }

                OnModified();
            }
        }

        /// <summary>
        /// Replaces the selected row with one holding the old condition and the new text, so each
        /// accepted change to the text raises Modified.
        /// </summary>
        private void textBox_ConditionValue_TextChanged(object sender, System.EventArgs e)
        {
            if (!_ignoreChanges && listBoxConditionValues.SelectedIndex >= 0)
            {
                _ignoreChanges = true;
                try
                {
                    ConditionValue c = listBoxConditionValues.Items[listBoxConditionValues.SelectedIndex] as ConditionValue;
                    ConditionValue c2 = new ConditionValue(c.Condition, textBoxConditionValue.Text, this);
                    listBoxConditionValues.Items[listBoxConditionValues.SelectedIndex] = c2;
                }
                finally
                {
                    _ignoreChanges = false;
                }

                OnModified();
            }
        }

        /// <summary>
        /// Copies the selected row into the editors under the flag so those writes are not treated
        /// as edits. A condition missing from the combo box items gives IndexOf -1, which leaves
        /// the combo box with no selection.
        /// </summary>
        private void listBox_ConditionValues_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_ignoreChanges)
            {
                _ignoreChanges = true;
                try
                {
                    if (listBoxConditionValues.SelectedIndex >= 0)
                    {
                        ConditionValue c = listBoxConditionValues.Items[listBoxConditionValues.SelectedIndex] as ConditionValue;
                        comboBoxConditions.SelectedIndex = comboBoxConditions.Items.IndexOf(c.Condition);
                        textBoxConditionValue.Text = c.Value;
                    }
                    else
                    {
                        comboBoxConditions.SelectedIndex = -1;
                        textBoxConditionValue.Text = null;
                    }
                }
                finally
                {
                    _ignoreChanges = false;
                }

                UpdateEnabledState();
            }
        }

        /// <summary>
        /// Immutable condition and value pair that keeps its parent list so ToString can depend on
        /// its position.
        /// </summary>
        private class ConditionValue
        {
            string _condition;
            string _value;
            IConditionValueList _parent;

            public ConditionValue(string condition, string value, IConditionValueList parent)
            {
                _condition = condition;
                _value = value;
                _parent = parent;
            }

            public string Condition
            {
                get { return _condition; }
            }

            public string Value
            {
                get { return _value; }
            }

            /// <summary>
            /// Rows before the last use the multiple-filter sentence with the And or Or word; the
            /// last row, or one not found in the list, uses the single or last sentence. Condition,
            /// Value and the conjunction are passed as format arguments.
            /// </summary>
            public override string ToString()
            {
                string text;
                // ListBox item lookup uses Equals, and ConditionValue does not override it, so
                // this finds this exact instance.
                int i = _parent.IndexOf(this);
                if (i >= 0 && i < _parent.Count - 1)
                {
                    string conjunction = _parent.ConditionType == ConditionType.And ?
                        TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.And") :
                        TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.Or");

                    text = string.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.SentenceMultipleFilters"), Condition, Value, conjunction);
                }
                else
                    text = string.Format(TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("BrowserFilter.SentenceSingleOrLastFilter"), Condition, Value);

                return text;
            }
        }

        /// <summary>
        /// Shared by both radio buttons. Every row except the last is re-created so its text picks
        /// up the new conjunction; the last row shows none.
        /// </summary>
        private void OnAndOrCheckedChanged(object sender, System.EventArgs e)
        {
            if (!_ignoreChanges)
            {
                for (int i = 0; i < listBoxConditionValues.Items.Count - 1; i++)
                {
                    RefreshConditionValue(i);
                }

                OnModified();
            }
        }

        /// <summary>
        /// Replaces row i with a fresh copy so the list box formats it again; i must be a valid row
        /// index. The flag keeps the control's handlers from treating the replacement as an edit.
        /// </summary>
        private void RefreshConditionValue(int i)
        {
            _ignoreChanges = true;
            try
            {
                ConditionValue c = listBoxConditionValues.Items[i] as ConditionValue;
                ConditionValue c2 = new ConditionValue(c.Condition, c.Value, this);
                listBoxConditionValues.Items[i] = c2;
            }
            finally
            {
                _ignoreChanges = false;
            }
        }

        public event System.EventHandler Modified;

        private void OnModified()
        {
            if (Modified != null)
                Modified(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Explicit members used only through the interface, by ConditionValue.ToString.
        /// </summary>
        int IConditionValueList.IndexOf(object value)
        {
            return listBoxConditionValues.Items.IndexOf(value);
        }

        int IConditionValueList.Count
        {
            get { return listBoxConditionValues.Items.Count; }
        }

        /// <summary>
        /// Or whenever the And button is not checked.
        /// </summary>
        public ConditionType ConditionType
        {
            get
            {
                if (radioButtonAnd.Checked)
                    return ConditionType.And;

                return ConditionType.Or;
            }
        }

        /// <summary>
        /// index must be from 0 to ConditionValueCount - 1; any other value makes the list box
        /// indexer throw.
        /// </summary>
        public void GetConditionValue(int index, out string condition, out string value)
        {
            ConditionValue cv = listBoxConditionValues.Items[index] as ConditionValue;
            condition = cv.Condition;
            value = cv.Value;
        }

        /// <summary>
        /// DefaultValue starts as an empty string, so a new row gets an empty value when no handler
        /// sets it.
        /// </summary>
        public class DefaultValueEventArgs : EventArgs
        {
            public string DefaultValue
            {
                set { _defaultValue = value; }
                get { return _defaultValue; }
            }
            private string _defaultValue = "";
        }

        private void ConditionFiltersControl_Load(object sender, System.EventArgs e)
        {
        }

        public int ConditionValueCount
        {
            get { return listBoxConditionValues.Items.Count; }
        }

        /// <summary>
        /// PerformClick raises Click only when the button can be selected, so this does nothing
        /// while Add is disabled, as before Initialize.
        /// </summary>
        public void AddCondition()
        {
          buttonAdd.PerformClick();
        }

        public void RemoveAllConditions()
        {
          buttonRemoveAll.PerformClick();
        }

        /// <summary>
        /// All handlers share one args object, so the value set last is the one used.
        /// </summary>
        private string GetDefaultValue()
        {
            DefaultValueEventArgs e = new DefaultValueEventArgs();
            if (DefaultValue != null)
                DefaultValue(this, e);

            return e.DefaultValue;
        }

        /// <summary>
        /// TextBox that asks an ITextValidator to accept, reject or rewrite input:
        /// ValidateCharOnInsert for each typed character, and ValidateText for assigned text and
        /// for other changes. _validateTextOnTextChanged stops OnTextChanged from validating again
        /// text that has just been checked or produced by the validator.
        /// </summary>
        private class ValidatedTextBox : TextBox
        {
            private ITextValidator _validator = null;
            private bool _validateTextOnTextChanged = true;

            public ITextValidator Validator
            {
                get { return _validator; }
                set { _validator = value;  }
            }

            /// <summary>
            /// Control characters such as Backspace skip validation. The validator sees the text
            /// with the current selection removed, which is what the typed character would be
            /// inserted into at SelectionStart.
            /// </summary>
            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                if (_validator != null && !char.IsControl(e.KeyChar))
                {
                    string newValue;
                    int newSelectionStart, newSelectionLength;

                    string existingText;
                    
                    if (this.SelectionLength > 0)
                        existingText = this.Text.Remove(SelectionStart, SelectionLength);
                    else
                        existingText = this.Text;

                    // A false result drops the key. A true result with a new value replaces the
                    // whole text and selection and drops the key, since it is already applied.
                    // With a null value the key is inserted normally, and the cleared flag makes
                    // the next OnTextChanged skip validation and set the flag again.
                    if (!_validator.ValidateCharOnInsert(e.KeyChar, SelectionStart, existingText, out newValue, out newSelectionStart, out newSelectionLength))
                        e.Handled = true;

                    else
                    {
                        _validateTextOnTextChanged = false;
                        if (newValue != null)
                        {
                            // base.Text calls TextBox's setter and bypasses the validating
                            // override below.
                            base.Text = newValue;
                            this.SelectionStart = newSelectionStart;
                            this.SelectionLength = newSelectionLength;
                            e.Handled = true;
                            // The replacement may equal the old text and raise no TextChanged.
                            _validateTextOnTextChanged = true;
                        }
                    }
                } 
                base.OnKeyPress (e);
            }

            /// <summary>
            /// Assigned text is checked with ValidateText against the current selection, and text
            /// it rejects is replaced by the validator's value and selection. A null assignment
            /// skips validation, as in Initialize and Deinitialize.
            /// </summary>
            public override string Text
            {
                set
                {
                    _validateTextOnTextChanged = false;

                    string newValue;
                    int newSelectionStart, newSelectionLength;

                    if (_validator != null && value != null && !_validator.ValidateText(value, SelectionStart, SelectionLength, out newValue, out newSelectionStart, out newSelectionLength))
                    {
                        base.Text = newValue;
                        this.SelectionStart = newSelectionStart;
                        this.SelectionLength = newSelectionLength;
                    }
                    else
                        base.Text = value;

                    // Text equal to the old one raises no TextChanged, which would leave the flag cleared.
                    _validateTextOnTextChanged = true;
                }
                
                get
                {
                    return base.Text;
                }
            }

            /// <summary>
            /// Validates changes that came neither through a key press nor through the Text setter,
            /// such as pasting. The nested change made by base.Text runs this method again with the
            /// flag cleared, so it is not validated a second time.
            /// </summary>
            protected override void OnTextChanged (System.EventArgs e)
            {
                string newValue;
                int newSelectionStart, newSelectionLength;

                if (_validateTextOnTextChanged && _validator != null && this.Text != null && !_validator.ValidateText(this.Text, SelectionStart, SelectionLength, out newValue, out newSelectionStart, out newSelectionLength))
                {
                    _validateTextOnTextChanged = false;
                    base.Text = newValue;
                    this.SelectionStart = newSelectionStart;
                    this.SelectionLength = newSelectionLength;
                }
                _validateTextOnTextChanged = true;

                base.OnTextChanged (e);
            }
        }
    }
}
