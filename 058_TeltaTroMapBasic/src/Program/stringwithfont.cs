/*
 * Expression that pairs a string expression with a font expression. It reports the string type as
 * its result whatever the two parts are. Gen hands it to the target's overload, and Name goes
 * through ToString.
 */
namespace TeltaTro.MapBasic.Program
{
    using System;
    using TeltaTro.MapBasic.Symbols;
    using TeltaTro.MapBasic.Targets;

    public class StringWithFont : Expression
    {
        private Expression _string;
        private Expression _font;

        public override string Name
        {
            get { return this.ToString();}
        }

        public Expression String
        {
            get { return _string;}
        }

        public Expression Font
        {
            get { return _font;}
        }

        /// <summary>
        /// Both parts are stored by reference as given. There are no setters, so they are fixed
        /// after construction.
        /// </summary>
        public StringWithFont(Expression expr, Expression font)
            : base(TeltaTro.MapBasic.Symbols.StringType.Ref)
        {
            this._string = expr;
            this._font = font;
        }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }

        public override DataType ResultDataType()
        {
            return TeltaTro.MapBasic.Symbols.StringType.Ref;
        }

        public override string ToString()
        {
            return "";
        }
    }
}
