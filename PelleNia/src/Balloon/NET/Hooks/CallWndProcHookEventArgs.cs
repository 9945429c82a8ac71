/*
 * Declares the handler signature for CallWndProc hook events, taking sender and arguments.
 */
using System.Windows.Forms;

namespace Balloon.NET.Hooks
{
  public delegate void CallWndProcHookEventHandler(object sender, CallWndProcHookEventArgs e);

}
