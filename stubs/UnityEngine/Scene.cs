// Stand-in for the Unity engine (UnityEngine.dll), not rebuilt: the scene's objects, only the members
// that the game, its plugin and the LS library call. The runner in stubs/UnityHost builds the scene.
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString () {
			// This stub returns the bare name, whereas Unity's Object.ToString adds the type in
			// parentheses after it.
			return name;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Transform.roots.Add(transform);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		//そのオブジェクトの全コンポーネントの、その名前のメソッドを呼ぶ
		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (method != null) {
					// A component without the method is skipped silently here; Unity's SendMessage
					// by default logs an error when no component receives it.
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
		}

		//名前、または "親/子" のパスで、表示中のオブジェクトを探す
		public static GameObject Find (string name) {
			string[] path = name.Split('/');
			foreach (Transform root in Transform.roots.ToArray()) {
				foreach (Transform t in root.SelfAndDescendants()) {
					Transform p = t;
					int i = path.Length - 1;
					while (i >= 0 && p != null && p.name == path[i]) {
						p = p.parent;
						i--;
					}
					if (i < 0 && t.gameObject.activeInHierarchy) {
						return t.gameObject;
					}
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get { return gameObject.transform; }
		}
		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage (string methodName) {
			gameObject.SendMessage(methodName);
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		internal static List<Transform> roots = new List<Transform>();
		List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			// This stub leaves localPosition unchanged, whereas Unity keeps the world position
			// when the parent changes and adjusts localPosition to match.
			set {
				(parentTransform == null ? roots : parentTransform.children).Remove(this);
				parentTransform = value;
				(value == null ? roots : value.children).Add(this);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		//子の名前を "/" でつないだパスで探す(非表示でも)
		public Transform Find (string path) {
			Transform t = this;
			foreach (string name in path.Split('/')) {
				t = t.children.Find(child => child.name == name);
				if (t == null) {
					return null;
				}
			}
			return t;
		}

		//自分と下にあるすべて(ランナーも使う)
		public IEnumerable<Transform> SelfAndDescendants () {
			yield return this;
			foreach (Transform child in children.ToArray()) {
				foreach (Transform t in child.SelfAndDescendants()) {
					yield return t;
				}
			}
		}
	}
}
