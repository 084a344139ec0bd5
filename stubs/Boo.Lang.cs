// Stand-in for Boo's runtime (Boo.Lang.Runtime), which no registry serves: the one call the scripts make.
using System;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		/// <summary>
		/// A new array of the element type given: the first array's items, then the second's.
		/// </summary>
		public static Array AddArrays (Type elementType, Array lhs, Array rhs) {
			var result = Array.CreateInstance (elementType, lhs.Length + rhs.Length);
			lhs.CopyTo (result, 0);
			rhs.CopyTo (result, lhs.Length);
			return result;
		}
	}
}
