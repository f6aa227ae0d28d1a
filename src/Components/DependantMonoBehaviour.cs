/*
 * Fills this object's fields and properties that carry a resolution attribute by passing each
 * member's type to a lookup delegate and assigning what it returns. The two Resolve overloads
 * handle single-component members and array members. Both collect their members through
 * TryGetFields and TryGetProperties, which reflect over the concrete type and over the private
 * members declared on each base type. Fields are handled before properties. An empty result goes
 * to Output, which throws or only logs a warning depending on the attribute's Throw flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Studio.BriroVan.Rucksack.Abstractions;
using Studio.BriroVan.Rucksack.Data;
using UnityEngine;

namespace Studio.BriroVan.Rucksack.Components
{
	/// <summary>
	///     A Unity MonoBehaviour that will automatically resolve defined or injected dependencies.
	/// </summary>
	public abstract partial class DependantMonoBehaviour : MonoBehaviour, IDependantMonoBehaviour
	{
		/// <summary>
		/// The member's declared type is what the callback is asked for. If the callback returns
		/// null and Output does not throw, the null is still assigned, so the member loses any
		/// value it held before.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void Resolve<T>(Func<Type, Component> resolutionCallback) where T : ResolutionAttributeBase
		{
			if (TryGetFields(out FieldAttribute<T>[] fields))
				foreach (FieldAttribute<T> field in fields)
				{
					Type type = field.FieldInfo.FieldType;
					Component resolvedComponent = resolutionCallback(type);

					if (resolvedComponent == null)
					{
						string message = $"You probably need to add a {type} to the game object \"{name}\"."
							+ Environment.NewLine + Environment.NewLine
							+ $"Type: {type}{Environment.NewLine}"
							+ "Game Object: " + name + Environment.NewLine
							+ "Resolution Context: " + typeof(T).Name + "." + Environment.NewLine;

						Output(field.Attribute.Throw, message);
					}

					field.FieldInfo.SetValue(this, resolvedComponent);
				}

			if (TryGetProperties(out PropertyAttribute<T>[] props))
				foreach (PropertyAttribute<T> prop in props)
				{
					Type type = prop.PropertyInfo.PropertyType;
					Component resolvedComponent = resolutionCallback(type);

					if (resolvedComponent == null)
					{
						string message = $"You probably need to add a {type} to the game object \"{name}\"."
							+ Environment.NewLine + Environment.NewLine
							+ $"Type: {type}{Environment.NewLine}"
							+ "Game Object: " + name + Environment.NewLine
							+ "Resolution Context: " + typeof(T).Name + "." + Environment.NewLine;

						Output(prop.Attribute.Throw, message);
					}

					prop.PropertyInfo.SetValue(this, resolvedComponent);
				}
		}

		/// <summary>
		/// Array members are expected here: the element type is what the callback receives, so a
		/// Collider[] field asks for Collider. When the callback returns null, the member keeps its
		/// current value.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void Resolve<T>(Func<Type, Component[]> resolutionCallback) where T : ResolutionAttributeBase
		{
			if (TryGetFields(out FieldAttribute<T>[] fields))
				foreach (FieldAttribute<T> field in fields)
				{
					Type type = field.FieldInfo.FieldType.GetElementType();
					Component[] resolvedComponents = resolutionCallback(type);

					if (resolvedComponents == null)
					{
						string message = $"You probably need to add a {type} to the game object \"{name}\"."
							+ Environment.NewLine + Environment.NewLine
							+ $"Type: {type}{Environment.NewLine}"
							+ "Game Object: " + name + Environment.NewLine
							+ "Resolution Context: " + typeof(T).Name + "." + Environment.NewLine;

						Output(field.Attribute.Throw, message);
					}
					else
					{
						// A Component[] cannot be assigned to a Collider[] member, so a new array
						// of the element type is created with the same length and set first.
						field.FieldInfo.SetValue(this, Array.CreateInstance(type, resolvedComponents.Length));
						// The array is read back from the member so the components can be copied
						// into it element by element.
						if (field.FieldInfo.GetValue(this) is Array dest)
							Array.Copy(resolvedComponents, dest, resolvedComponents.Length);
					}
				}

			if (TryGetProperties(out PropertyAttribute<T>[] props))
				foreach (PropertyAttribute<T> prop in props)
				{
					Type type = prop.PropertyInfo.PropertyType.GetElementType();
					Component[] resolvedComponents = resolutionCallback(type);

					if (resolvedComponents == null)
					{
						string message = $"You probably need to add a {type} to the game object \"{name}\"."
							+ Environment.NewLine + Environment.NewLine
							+ $"Type: {type}{Environment.NewLine}"
							+ "Game Object: " + name + Environment.NewLine
							+ "Resolution Context: " + typeof(T).Name + "." + Environment.NewLine;

						Output(prop.Attribute.Throw, message);
					}
					else
					{
						prop.PropertyInfo.SetValue(this, Array.CreateInstance(type, resolvedComponents.Length));
						if (prop.PropertyInfo.GetValue(this) is Array dest)
							Array.Copy(resolvedComponents, dest, resolvedComponents.Length);
					}
				}
		}

		/// <summary>
		/// With bThrow true, the exception ends resolution at this member, and members later in the
		/// loop are not reached. Otherwise only a warning is logged.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void Output(bool bThrow, string message)
		{
			if (bThrow)
				throw new MissingComponentException(message);
			Debug.LogWarning("MissingComponentException: " + Environment.NewLine + message);
		}

		/// <summary>
		/// Covers public and non-public instance fields of the concrete type, plus private fields
		/// taken from each base type.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private FieldInfo[] GetFieldInfo() => this.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
			// Reflection leaves out the private members of base classes, so they are taken from each base.
			.Concat(GetBaseTypes().SelectMany(x => x.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)).Where(x => x.IsPrivate)).ToArray();

		/// <summary>
		/// A base-type property is added only when every one of its accessors is private.
		/// Properties with any non-private accessor are left out of this second query.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private PropertyInfo[] GetPropertyInfo() => this.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
			.Concat(GetBaseTypes().SelectMany(x => x.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)).Where(x => x.GetAccessors(true).All(a => a.IsPrivate))).ToArray();

		[System.Diagnostics.DebuggerStepThrough]
		private IEnumerable<Type> GetBaseTypes()
		{
			// The walk starts at the direct base and ends after object. The concrete type is not
			// visited because the first query already covers it.
			for (Type type = this.GetType().BaseType; type != null; type = type.BaseType)
				yield return type;
		}

		[System.Diagnostics.DebuggerStepThrough]
		private bool TryGetFields<T>(out FieldAttribute<T>[] fields) where T : ResolutionAttributeBase
		{
			// IsDefined keeps only the marked members. GetCustomAttribute supplies the attribute
			// instance whose Throw flag is read later, and the method returns true only if at
			// least one member matched.
			fields = GetFieldInfo().Where(x => Attribute.IsDefined(x, typeof(T)))
				.Select(x => new FieldAttribute<T>(x, x.GetCustomAttribute<T>()))
				.ToArray();
			return fields.Length != 0;
		}

		[System.Diagnostics.DebuggerStepThrough]
		private bool TryGetProperties<T>(out PropertyAttribute<T>[] props) where T : ResolutionAttributeBase
		{
			props = GetPropertyInfo().Where(x => Attribute.IsDefined(x, typeof(T)))
				.Select(x => new PropertyAttribute<T>(x, x.GetCustomAttribute<T>()))
				.ToArray();
			return props.Length != 0;
		}
	}
}
