namespace Balloon.NET.Hooks
{
    #region Enumerations

  /// <summary>An enumeration of hook types.</summary>
  internal enum HookType : int
  {
    /// <summary>A keyboard hook.</summary>
    Keyboard = 2,

    /// <summary>And CallWndProc hook.</summary>
    CallWndProc = 4,

    /// <summary>A mouse hook.</summary>
    Mouse = 7,

    /// <summary>And CallWndProcRet hook.</summary>
    CallWndProcRet = 12
  }

  #endregion
}
