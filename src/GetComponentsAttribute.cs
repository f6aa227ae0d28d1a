using System;
using Studio.BriroVan.Rucksack.Abstractions;

namespace Studio.BriroVan.Rucksack
{
	/// <inheritdoc />
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class GetComponentsAttribute : ResolutionAttributeBase
	{
		/// <inheritdoc />
		public GetComponentsAttribute(bool bThrow = true) : base(bThrow) { }
	}
}
