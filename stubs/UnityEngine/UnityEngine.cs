// A stand-in for the Unity engine, which is the host that loads this library and can't run here.
// It holds only the members that the library, its example and its tests call: a game object keeps
// its components and its transform keeps the hierarchy, so the lookups do the real work.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	///     The base of every engine object.
	/// </summary>
	public class Object
	{
		/// <summary>
		///     The name of the object.
		/// </summary>
		public virtual string name { get; set; }
	}

	/// <summary>
	///     An object in the scene, holding components.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		/// <summary>
		///     The transform that places the object in the hierarchy.
		/// </summary>
		public Transform transform { get; }

		/// <summary>
		///     Initialises a new game object with a transform and no parent.
		/// </summary>
		/// <param name="name">The name of the object.</param>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		/// <summary>
		///     Attaches a new component to the object, then calls its Awake method, as the engine does.
		/// </summary>
		/// <typeparam name="T">The component type.</typeparam>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			// A delegate lets an exception thrown in Awake reach the caller unwrapped.
			if (awake != null)
				((Action)Delegate.CreateDelegate(typeof(Action), component, awake))();
			return component;
		}
	}

	/// <summary>
	///     The base of everything attached to a game object.
	/// </summary>
	public class Component : Object
	{
		/// <summary>
		///     The game object that the component is attached to.
		/// </summary>
		public GameObject gameObject { get; internal set; }

		/// <summary>
		///     The transform of the game object.
		/// </summary>
		public Transform transform => gameObject.transform;

		/// <summary>
		///     The name of the game object.
		/// </summary>
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		/// <summary>
		///     The first component of the type on the game object, or null.
		/// </summary>
		public Component GetComponent(Type type) => GetComponents(type).FirstOrDefault();

		/// <summary>
		///     Every component of the type on the game object.
		/// </summary>
		public Component[] GetComponents(Type type) => gameObject.components.Where(type.IsInstanceOfType).ToArray();

		/// <summary>
		///     The first component of the type on the game object or its descendants, or null.
		/// </summary>
		public Component GetComponentInChildren(Type type) => GetComponentsInChildren(type).FirstOrDefault();

		/// <summary>
		///     Every component of the type on the game object, then on its descendants.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type) => transform.SelfAndDescendants().SelectMany(x => x.GetComponents(type)).ToArray();

		/// <summary>
		///     The first component of the type on the game object or its ancestors, or null.
		/// </summary>
		public Component GetComponentInParent(Type type) => GetComponentsInParent(type).FirstOrDefault();

		/// <summary>
		///     Every component of the type on the game object, then on its ancestors.
		/// </summary>
		public Component[] GetComponentsInParent(Type type) => transform.SelfAndAncestors().SelectMany(x => x.GetComponents(type)).ToArray();
	}

	/// <summary>
	///     The place of a game object in the hierarchy.
	/// </summary>
	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		/// <summary>
		///     The parent transform, or null; setting it moves this transform to the new parent's children.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
			}
		}

		internal IEnumerable<Transform> SelfAndDescendants() => new[] { this }.Concat(children.SelectMany(x => x.SelfAndDescendants()));

		internal IEnumerable<Transform> SelfAndAncestors()
		{
			for (Transform transform = this; transform != null; transform = transform.parent)
				yield return transform;
		}
	}

	/// <summary>
	///     The base of every script component.
	/// </summary>
	public class MonoBehaviour : Component { }

	/// <summary>
	///     Writes messages to the console.
	/// </summary>
	public static class Debug
	{
		/// <summary>
		///     Writes a warning to standard output.
		/// </summary>
		public static void LogWarning(object message) => Console.WriteLine(message);
	}

	/// <summary>
	///     Thrown when a component that is needed can't be found.
	/// </summary>
	public class MissingComponentException : Exception
	{
		/// <inheritdoc />
		public MissingComponentException(string message) : base(message) { }
	}
}
