/// <summary>
/// Groups two integer margin constants, left and text, each seven.
/// </summary>
public struct BT
{
  public const int LeftMargin = 7;
  public const int TextMargin = 7;
}
