using System;
using System.Runtime.InteropServices;

namespace PrideRix
{
	public struct COPYDATASTRUCT
	{
		public IntPtr dwData;

		public int cbData;

		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpData;
	}
}
