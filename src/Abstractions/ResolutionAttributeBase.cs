using System;

namespace Studio.BriroVan.Rucksack.Abstractions
{
	/// <summary>
	///     The base class for all dependency attributes within Rucksack, can be extended to add custom functionality.
	/// </summary>
	/// <example>
	///     The example below shows an implementation of the FindObjectOfType method within Unity resolution.
	/// </example>
	/// <code>
	///		public sealed class FindObjectOfTypeAttribute : ResolutionAttributeBase
	///		{
	///			/// <inheritdoc />
	///			public FindObjectOfTypeAttribute(bool bThrow = true) : base(bThrow) { }
	///		}
	/// </code>
	public abstract class ResolutionAttributeBase : Attribute
	{
		/// <summary>
		///     Gets if resolution will throw if dependencies cannot be resolved.
		/// </summary>
		public bool Throw { get; set; }

		/// <inheritdoc />
		protected ResolutionAttributeBase(bool bThrow = true)
		{
			// Defaults to true, so a missing dependency throws unless the attribute is declared
			// with false, which only logs a warning.
			this.Throw = bThrow;
		}
	}
}
