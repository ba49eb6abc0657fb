/*
 * Wraps the standard group box so it draws with the system style.
 */
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls{
  public class GroupBox : System.Windows.Forms.GroupBox{

    public GroupBox(){
      FlatStyle = System.Windows.Forms.FlatStyle.System;
    }
  }
}
