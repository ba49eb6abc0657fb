using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TeltaTro.Types.Properties;

namespace TeltaTro.Types
{
    /// <summary>
    /// Script variable shared across domains. Every setter raises PropertyChanged with its own
    /// property name, even when the value is unchanged.
    /// </summary>
    internal class ScriptVariable : CrossAppDomainObject, IScriptVariable
    {
        public IDictionary<string, string> Properties { get; } = new TeltaTroDictionary<string, string>();

        private TeltaTroScript _script;
        internal ScriptVariable(TeltaTroScript script)
        {
            _script = script;
            // Both expressions start as two double-quote characters, while HelpText starts empty.
            _defaultValueExpr = "\"\"";
            _valuesExpr = "\"\"";
            _type = ScriptVariableType.String;
            _helpText = "";
            // Each variable owns a nested variable collection bound to the same script.
            Variables = new ScriptVariables(_script);
        }

        #region IScriptVariable Members

        private string _value;
        private string _name;
        private string _prompt;
        private string _helpText;
        private ScriptVariableType _type;
        private string _defaultValueExpr;
        private string _valuesExpr;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Prompt
        {
            get
            {
                return _prompt;
            }
            set
            {
                _prompt = value;
                OnPropertyChanged("Prompt");
            }
        }

        public string HelpText
        {
            get
            {
                return _helpText;
            }
            set
            {
                _helpText = value;
                OnPropertyChanged("HelpText");
            }
        }

        /// <summary>
        /// Packs Properties as key=value pairs joined by ';', doubling any ';' and writing any '=' as
        /// '\=' inside a value so ParseProperties splits correctly. Example: {a="x;y", b="1=2"} gives
        /// "a=x;;y;b=1\=2". Keys are written as they stand.
        /// </summary>
        public string PropertiesString
        {
            get
            {
                var rstr = "";
                foreach (var item in this.Properties)
                {
                    // add a separator if we already have a previous item in there
                    if (!string.IsNullOrEmpty(rstr))
                    {
                        rstr += ";";
                    }
                    rstr += item.Key + "=" + item.Value.Replace(";", ";;").Replace("=", @"\=");
                }
                return rstr;
            }
            set
            {
                // Replaces the whole dictionary; a null or blank string leaves it empty.
                ScriptVariable.ParseProperties(this.Properties, value);
                OnPropertyChanged("PropertiesString");
            }
        }

        public ScriptVariableType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        public string DefaultValueExpr
        {
            get
            {
                return _defaultValueExpr;
            }
            set
            {
                _defaultValueExpr = value;
                OnPropertyChanged("DefaultValueExpr");
            }
        }

        public string ValuesExpr
        {
            get
            {
                return _valuesExpr;
            }
            set
            {
                _valuesExpr = value;
                OnPropertyChanged("ValuesExpr");
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        public IScriptVariables Variables { get; }

        public bool IsNew { get; set; }

        #endregion

        /// <summary>
        /// NonSerialized so subscribed handlers are not carried along when this object is
        /// serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Clears dict and refills it from a packed string. Escaped ';', '"' and '=' (doubled, or
        /// after a backslash) become placeholders before the split, then are restored in keys and
        /// values. Example: "a=x;;y;k=p==q" gives a="x;y" and k="p=q".
        /// </summary>
        internal static void ParseProperties(IDictionary<string, string> dict, string properties)
        {
            dict.Clear();
            if (string.IsNullOrWhiteSpace(properties)) return;
            // NOTE: '\;' or ';;' might be used to escape ';' 
            // NOTE: '\=' or '==' might be used to escape '=' 

            const string escapedSeparator = "%@semi%";
            const string escapedEquals = "%@equals%";
            const string escapedQuotes = "%@quote%";
            const char KEY_VALUE_SEPARATOR = '='; // this we don't expect to be escaped ant time soon, so we assume that if present, it defines value
            const char SEPARATOR = ';'; // this one we need to find un-escaped, as it separates items in a 'packed' string
            // The placeholders must go in before Split, or a doubled ';' would be cut into two
            // elements.
            var propertyElements = properties
                .Replace(";;", escapedSeparator) // escape the escaped ';' with temporary value
                .Replace(@"\;", escapedSeparator) // escape the back-slash-escaped ';' with temporary value
                .Replace(@"""""", escapedQuotes) // escape the escaped '"' with temporary value
                .Replace(@"\""", escapedQuotes) // escape the back-slash-escaped '"' with temporary value
                .Replace(@"==", escapedEquals) // escape the escaped '=' with temporary value
                .Replace(@"\=", escapedEquals) // escape the back-slash-escaped '=' with temporary value
                .Split(SEPARATOR);
            foreach (var propertyElement in propertyElements)
            {
                var parts = propertyElement.Split(KEY_VALUE_SEPARATOR);
                // An element without exactly one unescaped '=' is dropped.
                if ((parts.Length == 2))
                {
                    var key = parts[0].Replace(escapedSeparator, SEPARATOR.ToString()).Replace(escapedQuotes, @"""").Replace(escapedEquals, KEY_VALUE_SEPARATOR.ToString());
                    var value = parts[1].Replace(escapedSeparator, SEPARATOR.ToString()).Replace(escapedQuotes, @"""").Replace(escapedEquals, KEY_VALUE_SEPARATOR.ToString());
                    // For a repeated key, the last occurrence wins.
                    if (dict.ContainsKey(key))
                    {
                        dict[key] = value;
                    }
                    else
                    {
                        dict.Add(key, value);
                    }
                }
            }
        }
    }
}
