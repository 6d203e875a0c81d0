/*
 * Holds one 8-byte native value, read as a handle, and forwards its copy and destroy operations to
 * Module1, which acts on that handle's entry in Pipe.HandleTable.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeValue
	{
		private long value;

		[SpecialName]
		public unsafe static void AssignFrom(NativeValue* destination, NativeValue* source)
		{
			Module1.AssignFrom(destination, source);
		}

		[SpecialName]
		public unsafe static void Destroy(NativeValue* target)
		{
			Module1.Destroy(target);
		}
	}
}
