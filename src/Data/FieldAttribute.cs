using System.Reflection;
using Studio.BriroVan.Rucksack.Abstractions;

namespace Studio.BriroVan.Rucksack.Data
{
	/// <summary>
	///     Encapsulates a <see cref="FieldInfo" /> object with a <see cref="T" />.
	/// </summary>
	/// <typeparam name="T">The attribute type.</typeparam>
	public class FieldAttribute<T> where T : ResolutionAttributeBase
	{
		/// <summary>
		///     Represents <see cref="FieldInfo" />
		/// </summary>
		public readonly FieldInfo FieldInfo;

		/// <summary>
		///     Represents <see cref="T" />
		/// </summary>
		public readonly T Attribute;

		/// <summary>
		/// Parameterless construction is blocked so every instance pairs a field with the attribute
		/// found on it; both members are readonly and set only by the public constructor.
		/// </summary>
		private FieldAttribute() { }

		/// <summary>
		///     Initialises a new instance of <see cref="FieldAttribute{T}" />
		/// </summary>
		/// <param name="fieldInfo">The field.</param>
		/// <param name="attribute">The attribute.</param>
		public FieldAttribute(FieldInfo fieldInfo, T attribute)
		{
			// Holds the reflected field whose value is written during resolution.
			FieldInfo = fieldInfo;
			Attribute = attribute;
		}
	}
}
