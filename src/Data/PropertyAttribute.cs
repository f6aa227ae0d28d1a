using System.Reflection;
using Studio.BriroVan.Rucksack.Abstractions;

namespace Studio.BriroVan.Rucksack.Data
{
	/// <summary>
	///     Encapsulates a <see cref="PropertyInfo" /> object with a <see cref="T" />.
	/// </summary>
	/// <typeparam name="T">The attribute type.</typeparam>
	public class PropertyAttribute<T> where T : ResolutionAttributeBase
	{
		/// <summary>
		///     Represents <see cref="PropertyInfo" />
		/// </summary>
		public readonly PropertyInfo PropertyInfo;

		/// <summary>
		///     Represents <see cref="T" />
		/// </summary>
		public readonly T Attribute;

		/// <summary>
		/// Parameterless construction is blocked so every instance pairs a property with the
		/// attribute found on it; both members are readonly and set only by the public constructor.
		/// </summary>
		private PropertyAttribute() { }

		/// <summary>
		///     Initialises a new instance of <see cref="PropertyAttribute{T}" />
		/// </summary>
		/// <param name="propertyInfo">The property.</param>
		/// <param name="attribute">The attribute.</param>
		public PropertyAttribute(PropertyInfo propertyInfo, T attribute)
		{
			// Holds the reflected property; resolution calls its setter, so it needs one.
			PropertyInfo = propertyInfo;
			Attribute = attribute;
		}
	}
}
