/*
 * String-literal expression. The constructor turns source text into its plain value by dropping an
 * opening quote and the last character, and by reducing each doubled quote to one. Value and Name
 * both return that plain text. ToString puts quotes around it again, and the result type is always
 * the string type.
 */
namespace TeltaTro.MapBasic.Program
{
    using TeltaTro.MapBasic.Symbols;
    using TeltaTro.MapBasic.Targets;
    using System.Text;

    public class StringConst : Expression
    {
        private string stringValue = "";

        public string Value
        {
            get { return stringValue;}
        }

        public override string Name
        {
            get { return stringValue;}
        }

        /// <summary>
        /// Walks the text once. If the first character is a quote, it skips it and stops one
        /// character before the end. A quote inside the range makes the loop step past it and
        /// append the next character. For example, the six characters "a""b" give a"b: i=1 appends
        /// a, i=2 moves to 3 and appends the quote, and i=4 appends b. Empty input gives an empty
        /// value.
        /// </summary>
        public StringConst(string stringValue)
            : base(TeltaTro.MapBasic.Symbols.StringType.Ref)
        {
            StringBuilder sb = new StringBuilder();
            int initialCharPos = 0;
            int amountLess = 0;
            if (stringValue.Length > 0)
            {
                if (stringValue[0] == '"')
                {
                    initialCharPos = 1;
                    amountLess = 1;
                }
                for (int i = initialCharPos; i < stringValue.Length - amountLess; i++)
                {
                    if (stringValue[i] == '"')
                    {
                        i++;
                    }
                    sb.Append(stringValue[i]);
                }
            }
            this.stringValue = sb.ToString();
        }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }

        public override DataType ResultDataType()
        {
            return TeltaTro.MapBasic.Symbols.StringType.Ref;
        }

        /// <summary>
        /// Wraps the stored value in double quotes as it stands, with no further changes to the
        /// text inside.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("\"");
            b.Append(this.stringValue);
            b.Append("\"");

            return b.ToString();
        }
    }
}
