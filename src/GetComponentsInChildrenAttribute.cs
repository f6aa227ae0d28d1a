using System;
using Studio.BriroVan.Rucksack.Abstractions;

namespace Studio.BriroVan.Rucksack
{
	/// <inheritdoc />
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class GetComponentsInChildrenAttribute : ResolutionAttributeBase
	{
		/// <inheritdoc />
		public GetComponentsInChildrenAttribute(bool bThrow = true) : base(bThrow) { }
	}
}
