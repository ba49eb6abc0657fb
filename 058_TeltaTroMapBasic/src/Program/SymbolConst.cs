/*
 * Expression nodes for symbol constants. SymbolConst holds shape, color and size expressions.
 * SymbolBitmapConst keeps color and size but replaces the shape with a file name and a custom
 * style. Both report the single SymbolType.Ref as their result type and use ToString() as their
 * Name. Each class overrides Gen so that target.Gen(this) resolves to the overload for its own
 * static type.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class SymbolConst : Expression
	{
        private Expression _shape;
        private Expression _color;
        private Expression _size;

        public override string Name
        {
            get { return ToString(); }
        }
        
        public Expression Shape { get { return _shape; } }
        public Expression Color { get { return _color; } }
        public Expression Size { get { return _size; } }

        public SymbolConst(Expression shape, Expression color, Expression size)
            :
            base(TeltaTro.MapBasic.Symbols.SymbolType.Ref)
        {
            _shape = shape;
            _color = color;
            _size = size;
        }

        /// <summary>
        /// Inside this method `this` has static type SymbolConst, so C# overload resolution picks
        /// the target's SymbolConst overload; subclasses must override Gen to reach their own
        /// overload.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }

        public override Symbols.DataType ResultDataType()
        {
            return Symbols.SymbolType.Ref;
        }
	}

    public class SymbolBitmapConst : SymbolConst
    {
        private Expression _fileName;
        private Expression _customStyle;

        public override string Name
        {
            get { return ToString(); }
        }

        public Expression FileName { get { return _fileName; } }
        public Expression CustomStyle { get { return _customStyle; } }

        /// <summary>
        /// Shape is passed as null, so Shape is null for bitmap symbols and a target must read
        /// FileName instead.
        /// </summary>
        public SymbolBitmapConst(Expression fileName, Expression color, Expression size, Expression customStyle) 
            : base(null, color, size)
        {
            _fileName = fileName;
            _customStyle = customStyle;
        }

        /// <summary>
        /// Repeats the override so the target's SymbolBitmapConst overload is chosen rather than
        /// the SymbolConst one.
        /// </summary>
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
