using System.Windows.Forms;

namespace Balloon.NET.Hooks
{
  #region Delegates

  /// <summary>Represents the method that will handle the Mouse Hook event of a MouseHook.</summary>
  public delegate void MouseHookEventHandler(object sender, MouseHookEventArgs e);

  #endregion
}
