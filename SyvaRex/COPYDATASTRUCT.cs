/*
 * Native-layout structure holding a pointer-sized value, an integer count and a marshaled text
 * string.
 */
using System;
using System.Runtime.InteropServices;

namespace SyvaRex
{
  public struct COPYDATASTRUCT
  {
    public IntPtr dwData;
    public int    cbData;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpData; // null terminated
  } // COPYDATASTRUCT
} // namespace SyvaRex
