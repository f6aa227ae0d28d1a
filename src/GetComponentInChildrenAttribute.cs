using System;
using Studio.BriroVan.Rucksack.Abstractions;

namespace Studio.BriroVan.Rucksack
{
	/// <inheritdoc />
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class GetComponentInChildrenAttribute : ResolutionAttributeBase
	{
		/// <inheritdoc />
		public GetComponentInChildrenAttribute(bool bThrow = true) : base(bThrow) { }
	}
}
