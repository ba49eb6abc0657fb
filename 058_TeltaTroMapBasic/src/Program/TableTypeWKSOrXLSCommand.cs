/*
 * Option holder for a worksheet (WKS or XLS) table type: a range expression and a titles flag,
 * which is false until set. The target emits it in Gen.
 */
using System;

using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class TableTypeWKSOrXLSCommand : TableType
    {
        private Expression _range;
        private bool _titles;

        public Expression Range { get { return _range; } set { _range = value; } } 
        public bool Titles { get { return _titles; } set { _titles = value; } } 

         public TableTypeWKSOrXLSCommand()
             : base()
         { }

         public override void Gen(Target target)
         {
             target.Gen(this);
         }
    }
}
