using System;
using Studio.BriroVan.Rucksack.Abstractions;

namespace Studio.BriroVan.Rucksack
{
	/// <inheritdoc />
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class GetComponentInParentAttribute : ResolutionAttributeBase
	{
		/// <inheritdoc />
		public GetComponentInParentAttribute(bool bThrow = true) : base(bThrow) { }
	}
}
