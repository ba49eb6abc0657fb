/*
 * Holds the optional style expressions of a set-style statement as one syntax-tree node. The
 * constructor leaves all six styles null, so any style that is never assigned reads back as null.
 * Gen passes the node to the target, which produces output from whatever styles were filled in.
 */
namespace TeltaTro.MapBasic.Program
{
    using TeltaTro.MapBasic.Targets;

    public class SetStyleCommand : Statement
    {
        private Expression _brush;
        private Expression _font;
        private Expression _pen;
        private Expression _borderPen;
        private Expression _linePen;
        private Expression _symbol;

        public Expression Pen
        {
            get
            {
                return _pen;
            }

            set
            {
                _pen = value;
            }
        }

        public Expression LinePen
        {
            get
            {
                return _linePen;
            }

            set
            {
                _linePen = value;
            }
        }

        public Expression Brush
        {
            get
            {
                return _brush;
            }

            set
            {
                _brush = value;
            }
        }

        public Expression Font
        {
            get
            {
                return _font;
            }

            set
            {
                _font = value;
            }
        }

        public Expression BorderPen
        {
            get
            {
                return _borderPen;
            }

            set
            {
                _borderPen = value;
            }
        }

        public Expression Symbol
        {
            get
            {
                return _symbol;
            }

            set
            {
                _symbol = value;
            }
        }

        /// <summary>
        /// A target reading this node has to allow for null in any of the six properties, because
        /// nothing but an explicit assignment replaces these nulls.
        /// </summary>
        public SetStyleCommand()
        {
            _pen = null;
            _linePen = null;
            _brush = null;
            _borderPen = null;
            _font = null;
            _symbol = null;
        }

        /// <summary>
        /// This is double dispatch: the static type of this is SetStyleCommand, so the call binds
        /// to the target's overload for this node kind.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
