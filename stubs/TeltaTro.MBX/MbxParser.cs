// Stand-in for the compiled-program (.mbx) reader that 062's MIx.RunMbx calls: the .mbx format is defined by no
// file of this code base, so a compiled program can't be read back into a parse tree; RunMbx stops here.
using System;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MBX
{
    public class MbxParser
    {
        public ParseTree Parse(string mbxPath)
        {
            throw new NotSupportedException("Compiled programs (.mbx) can't be read: " + mbxPath);
        }
    }
}
