// Stand-in for the Unity engine (not its code): scene objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object counts as false, as a missing one does.
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		internal virtual GameObject owner { get { return null; } }

		internal virtual void Kill() { destroyed = true; }

		public static T Instantiate<T>(T original) where T : Object {
			GameObject source = original.owner;
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			if (original is GameObject)
				return copy as T;
			return copy.components[source.components.IndexOf(original as Component)] as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			T copy = Instantiate(original);
			copy.owner.transform.position = position;
			copy.owner.transform.rotation = rotation;
			return copy;
		}

		// Done at the end of the frame, or once t more seconds have passed.
		public static void Destroy(Object obj, float t = 0) { Engine.timed.Add((obj, Time.time + t)); }

		/// <summary>
		/// Destroying a component only marks it, and it stays in its object's list, so GetComponent
		/// still returns it; Unity removes it.
		/// </summary>
		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static void DontDestroyOnLoad(Object target) { target.owner.kept = true; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		internal bool kept;
		internal readonly List<Component> components = new();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal override GameObject owner { get { return this; } }

		// Active with all its parents, and not destroyed.
		internal bool live { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.live); } }

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Unlike Unity, adding a component calls no Awake on it here.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Names are matched whole; Unity also reads a name with / as a path through parents, which
		/// this stub does not.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.live && o.name == name); }

		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.live && o.tag == tag).ToArray(); }

		/// <summary>
		/// A message that no script handles is dropped silently here; Unity by default logs an
		/// error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
				m.Call(methodName, value);
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			foreach (Component c in components.Skip(1)) {
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.parentNode = parent;
			parent?.children.Add(copy.transform);
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal override void Kill() {
			base.Kill();
			Engine.objects.Remove(this);
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Kill();
			transform.parent?.children.Remove(transform);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		internal override GameObject owner { get { return gameObject; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Runs the routine up to its first yield; Engine.Frame resumes it.
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Call(methodName)); }

		// Calls the named method, public or not, as the engine and SendMessage do.
		internal object Call(string methodName, object value = null) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	// Keeps a local position and rotation under its parent; no scale.
	public sealed class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal Transform parentNode;
		internal readonly List<Transform> children = new();

		public Transform parent {
			get { return parentNode; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentNode?.children.Remove(this);
				parentNode = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentNode == null ? localPosition : parentNode.position + parentNode.rotation * localPosition; }
			set { localPosition = parentNode == null ? value : Quaternion.Inverse(parentNode.rotation) * (value - parentNode.position); }
		}

		public Quaternion rotation {
			get { return parentNode == null ? localRotation : parentNode.rotation * localRotation; }
			set { localRotation = parentNode == null ? value : Quaternion.Inverse(parentNode.rotation) * value; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }

		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}
}
