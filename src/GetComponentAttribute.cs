using System;
using Studio.BriroVan.Rucksack.Abstractions;

namespace Studio.BriroVan.Rucksack
{
	/// <inheritdoc />
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class GetComponentAttribute : ResolutionAttributeBase
	{
		/// <inheritdoc />
		public GetComponentAttribute(bool bThrow = true) : base(bThrow) { }
	}
}
