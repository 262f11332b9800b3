// Stand-in for Unity's bridge to Android's Java side (AndroidJavaClass / AndroidJavaObject) and so for the
// device and the plugin's Java half (com.dornetro.unity.dornetroUnityPlugin2.dornetroUnityPlugin2Controller),
// not rebuilt: every call (class, method, arguments) is recorded in order and printed; what SetStatic set is
// kept per class for GetStatic to read back, as the Java side answers; CallStatic<T> answers default(T).

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public static List<(string className, string method, object[] args)> calls = new List<(string, string, object[])>();
		static Dictionary<string, Dictionary<string, object>> statics = new Dictionary<string, Dictionary<string, object>>();

		protected string className;

		public AndroidJavaObject (string className, params object[] args) {
			this.className = className;
		}

		public override string ToString () {
			return className.Substring(className.LastIndexOf('.') + 1);
		}

		void Record (string method, object[] args) {
			calls.Add((className, method, args));
			Console.WriteLine("java: " + this + "." + method + "(" + string.Join(", ", args.Select(arg => arg ?? "null")) + ")");
		}

		public void CallStatic (string methodName, params object[] args) {
			Record(methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			Record(methodName, args);
			return default(T);
		}

		public T GetStatic<T> (string fieldName) {
			object value;
			if (statics.TryGetValue(className, out Dictionary<string, object> fields) && fields.TryGetValue(fieldName, out value)) {
				return (T)value;
			}
			return default(T);
		}

		public void SetStatic<T> (string fieldName, T value) {
			Record("SetStatic", new object[]{ fieldName, value });
			if (!statics.ContainsKey(className)) {
				statics[className] = new Dictionary<string, object>();
			}
			statics[className][fieldName] = value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base(className) {
		}
	}
}
