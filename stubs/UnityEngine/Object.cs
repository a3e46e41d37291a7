// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): a plain scene of objects whose scripts the engine calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>False for null and, as in Unity, for a destroyed object or component.</summary>
		public static implicit operator bool (Object obj)
		{
			return obj != null && !(obj is GameObject g && g.destroyed) && !(obj is Component c && c.gameObject.destroyed);
		}

		/// <summary>
		/// This stub removes the object at once and ignores anything that is not a GameObject,
		/// unlike Unity, which can destroy a single component and waits until the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
				gameObject.Remove ();
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.kept = true;
		}

		public static Object FindObjectOfType (Type type)
		{
			return FindObjectsOfType (type).FirstOrDefault ();
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components).Where (type.IsInstanceOfType).ToArray ();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject (source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			clone.activeSelf = false;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Only the source's own components are copied, as shallow copies, and its child
			// objects are not cloned, unlike Unity, which clones the whole hierarchy.
			foreach (Component component in source.components.Skip (1))
			{
				Component copy = (Component)component.MemberwiseClone ();
				copy.awoken = copy.started = false;
				clone.Attach (copy);
			}
			clone.SetActive (source.activeSelf);
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept, destroyed;
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			Attach (transform);
			scene.Add (this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		internal bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return Attach (new T ());
		}

		internal T Attach<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			if (activeInHierarchy)
				component.Wake ();
			return component;
		}

		public void SetActive (bool value)
		{
			if (value == activeSelf)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Notify (value);
		}

		void Notify (bool enable)
		{
			foreach (Component component in components.ToArray ())
			{
				if (enable)
					component.Wake ();
				else
					component.Call ("OnDisable");
			}
			foreach (Transform child in transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					child.gameObject.Notify (enable);
		}

		/// <summary>Calls the method on every script of this object, as the physics engine does for OnTriggerEnter.</summary>
		public void SendMessage (string methodName, object value)
		{
			// A method that no script has is skipped silently here, whereas Unity's SendMessage,
			// with its default options, logs an error when nothing receives it.
			foreach (Component component in components.ToArray ())
				component.Call (methodName, value);
		}

		internal void Remove ()
		{
			if (activeInHierarchy)
				Notify (false);
			Forget ();
			if (transform.parent != null)
				transform.parent.children.Remove (transform);
		}

		void Forget ()
		{
			destroyed = true;
			scene.Remove (this);
			foreach (Transform child in transform.children)
				child.gameObject.Forget ();
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		internal bool Live { get { return gameObject.activeInHierarchy; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.GetComponent<T> () != null)
					return t.GetComponent<T> ();
			return default (T);
		}

		internal void Wake ()
		{
			if (!awoken)
			{
				awoken = true;
				Call ("Awake");
			}
			if (Live)
				Call ("OnEnable");
		}

		/// <summary>Calls a script's message method, if it has one; what it throws is printed, as Unity logs it.</summary>
		internal void Call (string method, params object[] args)
		{
			MethodInfo info = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				if (info != null)
					info.Invoke (this, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine (e.InnerException);
			}
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		class Pending
		{
			public MonoBehaviour owner;
			public float due;
			public string method;
			public IEnumerator routine;
			public string routineName;
		}

		static List<Pending> pending = new List<Pending> ();

		public void Invoke (string methodName, float time)
		{
			pending.Add (new Pending { owner = this, due = Time.time + time, method = methodName });
		}

		public void CancelInvoke ()
		{
			pending.RemoveAll (p => p.owner == this && p.method != null);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Resume (new Pending { owner = this, routine = routine });
		}

		public void StopCoroutine (IEnumerator routine)
		{
			pending.RemoveAll (p => p.routine == routine);
		}

		public void StartCoroutine (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Resume (new Pending { owner = this, routine = (IEnumerator)method.Invoke (this, null), routineName = methodName });
		}

		public void StopCoroutine (string methodName)
		{
			pending.RemoveAll (p => p.owner == this && p.routineName == methodName);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		static void Resume (Pending p)
		{
			if (!p.routine.MoveNext ())
				return;
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			// A coroutine started during Update that yields null is resumed by RunDue later in the
			// same frame, unlike Unity, which resumes it on the next frame.
			p.due = Time.time + (wait != null ? wait.seconds : 0f);
			pending.Add (p);
		}

		internal static void RunDue ()
		{
			foreach (Pending p in pending.Where (p => p.due <= Time.time).ToArray ())
			{
				if (!pending.Remove (p) || !p.owner.Live)
					continue;
				if (p.method != null)
					p.owner.Call (p.method);
				else
					try
					{
						Resume (p);
					}
					catch (Exception e)
					{
						Console.WriteLine (e);
					}
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		/// <summary>Setting it keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}

		public void DetachChildren ()
		{
			foreach (Transform child in children.ToArray ())
				child.parent = null;
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate (Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}
	}
}
