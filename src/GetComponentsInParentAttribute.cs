using System;
using Studio.BriroVan.Rucksack.Abstractions;

namespace Studio.BriroVan.Rucksack
{
	/// <inheritdoc />
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class GetComponentsInParentAttribute : ResolutionAttributeBase
	{
		/// <inheritdoc />
		public GetComponentsInParentAttribute(bool bThrow = true) : base(bThrow) { }
	}
}
