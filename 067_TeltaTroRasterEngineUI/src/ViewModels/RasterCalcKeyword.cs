/*
 * Describes one raster calculator keyword: its name, the text inserted for it, where the cursor
 * lands, a description, a return type, and any named inputs, variables and alternative parameter
 * lists. The collections are created once and exposed without setters, so callers fill them in
 * place.
 */
using System;
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RasterCalcKeyword
    {
        //alias, path
        readonly Dictionary<string, string> _inputs = new Dictionary<string, string>();

        readonly Dictionary<string, string> _variables = new Dictionary<string, string>();
        /// <summary>
        /// Each inner list is one complete parameter list of (name, type) pairs, so a keyword can
        /// offer several alternative signatures.
        /// </summary>
        readonly List<List<Tuple<string, string>>> _parameterListSet = new List<List<Tuple<string, string>>>();

        /// <summary>
        /// Missing values fall back in a chain: with name "abs" and no template or details, both
        /// Template and Details become "abs", and a template given without details becomes the
        /// Details as well.
        /// </summary>
        public RasterCalcKeyword(string name, string template = null, int cursorPosFromEnd = 0, string details =null, string retType = null)
        {
            this.Name = name;
            this.Template = name;
            if (!string.IsNullOrEmpty(template))
                Template = template;
            CursorPosFromEnd = cursorPosFromEnd;
            this.Details = this.Template;
            if (!string.IsNullOrEmpty(details))
                this.Details = details;
            if (!string.IsNullOrEmpty(retType))
                ReturnType = retType;
        }

        public Dictionary<string, string> Inputs => _inputs;
        
        public Dictionary<string, string> Variables => _variables;

        public string Name { get; set; }

        public string Template { get; set; }

        public int CursorPosFromEnd { get; set; }

        public string Details { get; set; }
        
        public string ReturnType { get; set; }

        /// <summary>
        /// True once at least one parameter list has been added.
        /// </summary>
        public bool HasParameters => ParameterListSet.Count > 0;

        public List<List<Tuple<string, string>>> ParameterListSet => _parameterListSet;
    }
}
