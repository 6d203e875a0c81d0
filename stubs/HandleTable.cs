// Stand-in for the native pipe library's heap: each native object the host creates is held here
// under a handle, the IntPtr that its wrapper is built on, until that handle is released.
using System;
using System.Collections.Generic;

namespace Pipe
{
	public static class HandleTable
	{
		private static readonly Dictionary<long, object> objects = new Dictionary<long, object>();

		private static long lastHandle;

		public static IntPtr Open(object nativeObject)
		{
			lock (objects)
			{
				objects.Add(++lastHandle, nativeObject);
				return (IntPtr)lastHandle;
			}
		}

		/// <summary>
		/// A released or unknown handle fails here, as a dangling pointer would in native code.
		/// </summary>
		public static object Get(IntPtr handle)
		{
			lock (objects)
			{
				return objects[(long)handle];
			}
		}

		/// <summary>
		/// Gives the destination a handle of its own to the source's object, releasing the one it held.
		/// </summary>
		public static void Assign(ref long destination, long source)
		{
			long handle = (long)Open(Get((IntPtr)source));
			Release(ref destination);
			destination = handle;
		}

		public static void Release(ref long handle)
		{
			lock (objects)
			{
				objects.Remove(handle);
			}
			handle = 0;
		}

		public static void ReleaseAll()
		{
			lock (objects)
			{
				objects.Clear();
			}
		}
	}
}
