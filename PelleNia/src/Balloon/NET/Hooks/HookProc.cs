using System;
using System.Runtime.InteropServices;

namespace Balloon.NET.Hooks
{

  /// <summary>Represents a hook delegate.</summary>
  /// <param name="code">The hook code.
  /// <seealso cref="NativeMethods"/>
  /// </param>
  /// <param name="wparam">The wparam.</param>
  /// <param name="lparam">The lparam.</param>
  [UnmanagedFunctionPointer(CallingConvention.Winapi)]
  internal delegate IntPtr HookProc(int code, IntPtr wparam, IntPtr lparam);

}
