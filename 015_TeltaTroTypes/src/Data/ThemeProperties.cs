/*
 * Exposes the thematic settings of one window and layer, held in a ThemeModelBase, as a
 * CrossAppDomainObject. Reads come from the model. Setting the field expression validates each
 * expression against the table alias and hands it to the thematic ribbon controller; only if the
 * controller accepts it is the model updated and the theme reapplied. ApplyChanges records change
 * flags and, unless processing is disabled, sends scale info and executes the theme command,
 * turning any failure into a MapBasicException.
 */
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Models;
using TeltaTro.StringResources;
using TeltaTro.Types.Data;
using TeltaTroPro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.Types.Data
{
    internal class ThemeProperties : CrossAppDomainObject, IThemeProperties
    {
        [NonSerialized]
        private ThemeModelBase _themeModelBase;

        protected readonly int _windowId;

        protected readonly int _layerId;

        protected readonly string _tableAlias;

        internal ThemeProperties(ThemeModelBase themeModel, int windowId, int layerId, string tableAlias)
        {
            _themeModelBase = themeModel;
            _windowId = windowId;
            _layerId = layerId;
            _tableAlias = tableAlias;
        }
        /// <summary>
        /// Returns null when the core controller, or its thematic ribbon controller, is absent.
        /// </summary>
        public static IThematicController ThmController
        {
            get
            {
                ICoreController core = TeltaTroInternal._teltaTro.Controller;
                if (core != null)
                {
                    if (core.ThematicRibbonController != null)
                        return core.ThematicRibbonController;
                }
                return null;
            }
        }

        public bool IgnoreZerosOrNull
        {
            get
            {
                CheckIfDisposed();
                return _themeModelBase.IgnoreZerosOrNull;  
              
            }
            set
            {
                CheckIfDisposed();
                _themeModelBase.IgnoreZerosOrNull = value;
            }
        }

        public string[] ThemeExpression
        {
            get
            {
                CheckIfDisposed();
                // Returns a new array, so changing it does not alter the model's field list; a
                // missing list yields null.
                if (_themeModelBase.Fields == null)
                    return null;
                else
                    return _themeModelBase.Fields.ToArray();               
            }

            set
            {
                CheckIfDisposed();
                // A null or empty array is ignored without error, which also guarantees
                // SetExression receives at least one element.
                if (value != null && value.Length > 0)
                        SetExression(value);                    
            }                       
                 
            
        }

        private void SetExression(string[] exprs)
        {
            List<string> currentExp = _themeModelBase.Fields;
            string sExpr = "";
            int numfields = 1;
            // Only multi-range and multi-variable themes use several fields, which are joined with
            // commas; for example, ["Pop","Area"] gives "Pop,Area" with numfields 2.
            if (_themeModelBase.ThematicType == ThematicType.MultiRange || _themeModelBase.ThematicType == ThematicType.MultiVariable)
            {
                sExpr = string.Join(",", exprs);
                numfields = exprs.Length;
            }
            else
            {
                // Every other theme type keeps only the first expression; for example,
                // ["Pop","Area"] becomes ["Pop"] with numfields 1.
                sExpr = exprs[0];
                exprs = new String[] { sExpr };
            }
            if (currentExp!= null && currentExp.Count > 0)
            {
                if (_themeModelBase.ThematicType == ThematicType.MultiRange || _themeModelBase.ThematicType == ThematicType.MultiVariable)
                {
                    // Counts as unchanged when the counts match and each new expression is found
                    // in the current list ignoring case, in any order; for example, ["area","POP"]
                    // against ["Pop","Area"] returns early.
                    if (currentExp.Count == exprs.Count())
                    {
                        bool bmatch = false;
                        foreach(string s in exprs)
                        {
                            bmatch = currentExp.Contains(s, StringComparer.OrdinalIgnoreCase);
                            if (!bmatch)
                                break;
                        }
                        if (bmatch)
                            return;
                    }
                }
                else 
                {
                    // A single-field theme returns early when its expression equals the current
                    // first field, ignoring case.
                    if (string.Compare(sExpr, currentExp[0], StringComparison.InvariantCultureIgnoreCase) == 0)
                        return;
                }
            }

            string errMsg = "";

            bool bErr = false;
            foreach (string exp in exprs)
            {
                ColumnType outType;
                // Expressions must be numeric for every theme type except dot density. The first
                // invalid expression stops the loop, and its message is thrown.
                if (!ValidateExpression(exp, _tableAlias, !(_themeModelBase.ThematicType == ThematicType.Dotdensity), out errMsg, out outType))
                {
                    bErr = true;
                    break;
                }
            }
            if (bErr)
            {
                throw new MapBasicException(errMsg, 0);
            }

            // The model is changed and the theme reapplied only if the controller accepts the
            // field; a false result leaves the model as it was, with no error.
            if (ThmController.ThemeSetField(_windowId, _layerId, sExpr, numfields))
            {
                _themeModelBase.Fields.Clear();
                _themeModelBase.Fields.AddRange(exprs);
                ApplyChanges(true, true);
            }
        }
        public bool Changed { get; internal set; }
        public bool FieldsChanged { get; internal set; }

        public bool ProcessingDisabled { get; internal set; }
        /// <summary>
        /// Does nothing unless canExecute is true. It then sets Changed and ORs setField into
        /// FieldsChanged, so FieldsChanged stays true once set. With ProcessingDisabled on, the
        /// flags are kept but nothing is sent to the controller.
        /// </summary>
        public void ApplyChanges(bool? canExecute, bool setField = false)
        {
            CheckIfDisposed();
            if (canExecute != null && canExecute.Value)
            {
                Changed = true;
                FieldsChanged |= setField;
                // No update based upon other properties of the dialog
                if (ProcessingDisabled)
                    return;
             
                try
                {
                    // Scale info is sent before execution. A false execution result becomes an
                    // exception, so the catch reports it like any other failure.
                    ThmController.ThemeSetMultiVarThemeScaleInfo(_windowId, _layerId);

                    if (!ThmController.ThemeExecuteMapBasicCommand(_windowId, _layerId, setField, false))
                        throw new Exception();
                }
                catch (Exception mEx)
                {
                    // Every failure is rethrown as a MapBasicException with code 0 and the
                    // original message.
                    throw new MapBasicException(mEx.Message, 0);
                }
            }
        }
        public IDisposable DisableProcessing()
        {
            return new ThemePropsSuspended(this);
        }

    
        /// <summary>
        /// Never throws. It returns true only when a core controller exists, both strings are
        /// non-blank, the core reports a nonzero type, and, when numericOnly is set, that type is
        /// not Char, 6 or 13. A caught exception's message is returned in message.
        /// </summary>
        public static bool ValidateExpression(string expression, string tableAlias, bool numericOnly, out string message, out ColumnType expressionType)
        {
            bool bValid = false;
            message = "";
            expressionType = ColumnType.Char;
            try
            {
                ICoreController core = TeltaTroInternal._teltaTro.Controller;
                if (core != null)
                {
                    if ((!string.IsNullOrWhiteSpace(expression)) && (!string.IsNullOrWhiteSpace(tableAlias)))
                    {
                        int etype = (int)ColumnType.Char;
                        core.ValidateTableExpr(expression, tableAlias, out etype);
                        if (etype == 0)
                            throw new System.Runtime.InteropServices.ExternalException(StringURL.GetString(684));
                        else
                            expressionType = (ColumnType)etype;
                        // expressionType already holds the reported type, so an expression
                        // rejected below as non-numeric still reports its type.
                        bValid = true;
                        if (numericOnly)
                        {
                            switch (etype)
                            {
                                case (int)ColumnType.Char:
                                case 6:
                                case 13:
                                    {
                                        bValid = false;
                                        throw new System.Runtime.InteropServices.ExternalException(StringURL.GetString(684));
                                    }

                            }
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException("expression", Properties.Resources.Err_Theme_Expr_Null);
                    }
                }
                // With no core controller, bValid stays false and the generic invalid-expression
                // text is returned.
                if (!bValid)
                    message = Properties.Resources.Error_Invalid_Expression;
            }
            catch (Exception mbEx)
            {
                message = mbEx.Message;
            }
            return bValid;
        }

        protected void RunMapBasicCommand(string command)
        {
            CheckIfDisposed();
            // Only ExternalException is converted, keeping its ErrorCode; other exceptions pass
            // through unchanged.
            try
            {
                TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(command, false, false);
            }
            catch (System.Runtime.InteropServices.ExternalException mbEx)
            {
                throw new MapBasicException(mbEx.Message, mbEx.ErrorCode);
            }
        }



        #region IDisposable Support
        private bool _disposed = false; // To detect redundant calls

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;
           
            try
            {
                // Only the disposing path drops the model reference; disposal is marked and the
                // base disposed even if this throws.
                if (disposing)
                {
                    _themeModelBase = null;
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
        
        #endregion

    }
}
