// Stand-in for UnityScript's runtime (Boo.Lang): only the member the scripts call.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(object text, object value) {
			return string.Concat(text, value);
		}
	}
}
