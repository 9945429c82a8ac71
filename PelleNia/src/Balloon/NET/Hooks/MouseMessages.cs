namespace Balloon.NET.Hooks
{
    #region Enumerations

  /// <summary>
  /// An enum of mouse messages.
  /// </summary>
  public enum MouseMessages : int
  {
    /// <summary>An unknown message.</summary>
    Unknown = 0x0000,

    /// <summary>Mouse move event.</summary>
    MouseMove = 0x0200,

    /// <summary>A left button down event.</summary>
    LButtonDown = 0x0201,

    /// <summary>A left button up event.</summary>
    LButtonUp = 0x0202,

    /// <summary>A left double click event.</summary>
    LButtonDblClk = 0x0203,

    /// <summary>A right button down event.</summary>
    RButtonDown = 0x0204,

    /// <summary>A right button up event.</summary>
    RButtonUp = 0x0205,

    /// <summary>A right double click event.</summary>
    RButtonDblClk = 0x0206,

    /// <summary>A middle button down event.</summary>
    MButtonDown = 0x0207,

    /// <summary>A middle button up event.</summary>
    MButtonUp = 0x0208,

    /// <summary>A middle double click event.</summary>
    MButtonDblClk = 0x0209,

    /// <summary>A mouse wheel event.</summary>
    MouseWheel = 0x020A,

    /// <summary>A other button down event.</summary>
    XButtonDown = 0x020B,

    /// <summary>A other button up event.</summary>
    XButtonUP = 0x020C,

    /// <summary>A other button double click event.</summary>
    XButtonDblClk = 0x020D
  }

  #endregion

}
