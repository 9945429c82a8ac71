using System.Windows.Forms;

namespace Balloon.NET.Hooks
{
  /// <summary>
  /// Represents the method that will handle the CallWndProcRet Hook event of a CallWndProcRet.
  /// </summary>
  public delegate void CallWndProcRetHookEventHandler(object sender, CallWndProcRetHookEventArgs e);

}
