namespace Balloon.NET.Hooks
{
  /// <summary>
  /// Represents the method that will handle the KeyBoard Hook event of a KeyBoardHook.
  /// </summary>
  public delegate void KeyBoardHookEventHandler(object sender, KeyBoardHookEventArgs e);

}
