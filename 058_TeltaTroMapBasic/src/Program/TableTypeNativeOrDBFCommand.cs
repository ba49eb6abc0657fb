/*
 * Option holder for a native or DBF table type; its only setting is a charset expression, null
 * until assigned, and it is emitted by the target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class TableTypeNativeOrDBFCommand : TableType
    {
        private Expression _charset;

         public Expression Charset { get { return _charset; } set { _charset = value; } }

         public TableTypeNativeOrDBFCommand() 
             : base()
         { }

         public override void Gen(Target target)
         {
             target.Gen(this);
         }
    }
}
