/*
 * Symbol constant that adds font name, font style and rotation expressions to the shape, color and
 * size it passes to SymbolConst. Like the base class, its result type is SymbolType.Ref. Gen is
 * overridden again so the target receives it through the TrueType overload rather than the base
 * SymbolConst one.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class SymbolTrueTypeConst : SymbolConst
    {
        private Expression _fontName;
        private Expression _fontStyle;
        private Expression _rotation;

        public override string Name
        {
            get { return ToString(); }
        }

        public Expression FontName { get { return _fontName; } }
        public Expression FontStyle { get { return _fontStyle; } }
        public Expression Rotation { get { return _rotation; } }

        public SymbolTrueTypeConst(Expression shape, Expression color, Expression size, Expression fontName, Expression fontStyle, Expression rotation) 
            : base(shape, color, size)
        {
            _fontName = fontName;
            _fontStyle = fontStyle;
            _rotation = rotation;
        }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }

        public override Symbols.DataType ResultDataType()
        {
            return Symbols.SymbolType.Ref;
        }
    }
}
