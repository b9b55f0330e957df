// Stand-in for the Unity engine's object model (no engine here): objects, components, transforms and
// their life cycle, driven frame by frame by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Only GameObjects can be cloned here: passing a component throws an InvalidCastException,
		/// whereas Unity clones the component's whole GameObject and returns the copy's matching
		/// component.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Clone((GameObject)original); }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { if ((object)obj != null) Host.doomed.Add(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			// A child object marks its whole root as kept here; Unity only accepts root objects
			// and warns for others.
			go.transform.root.gameObject.kept = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			return Host.objects.Where(g => g.live).SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c) && c.live);
		}
	}

	public sealed class GameObject : Object
	{
		public int layer;
		internal bool active = true, template, kept;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		bool InTemplate { get { return template || (transform.parent != null && transform.parent.gameObject.InTemplate); } }
		/// <summary>Active, not destroyed and not a template: such an object's scripts run.</summary>
		internal bool live { get { return !destroyed && activeInHierarchy && !InTemplate; } }

		internal IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Subtree()) yield return g;
		}

		public void SetActive(bool value)
		{
			if (active != value) Host.Toggle(Subtree().SelectMany(g => g.components), () => active = value);
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			Host.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string typeName) { return AddComponent(Host.FindType(typeName)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
		/// <summary>This object's and its active descendants' components of the type; inactive ones are skipped.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Subtree().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
		}
		public Component GetComponentInChildren(Type type)
		{
			return Subtree().Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
		}

		/// <summary>Calls the named method on every script of this object that has one.</summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				Host.Call(b, method, value);
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awake, started;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal virtual bool live { get { return !destroyed && gameObject.live; } }
		/// <summary>Called on a clone after its fields were copied, to give it its own copies of shared parts.</summary>
		internal virtual void Copied() { }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return (T)gameObject.GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }

		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Camera camera { get { return gameObject.camera; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled != value) Host.Toggle(new Component[] { this }, () => isEnabled = value); }
		}
		internal override bool live { get { return isEnabled && base.live; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>
	/// Position is the parent's position plus localPosition; the parents' rotation and scale are not applied.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		/// <summary>
		/// Read-only here; Unity's Transform.eulerAngles can also be set.
		/// </summary>
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } }

		/// <summary>
		/// Adds the angles to the stored Euler angles; Unity composes the current rotation with
		/// Quaternion.Euler(eulerAngles) in local space, which can give a different result when
		/// several axes are nonzero.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) { localRotation = Quaternion.Euler(localRotation.eulerAngles + eulerAngles); }
		public void Translate(Vector3 v) { localPosition += rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>The direct child of that name, active or not.</summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
