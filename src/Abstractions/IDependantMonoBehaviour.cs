namespace Studio.BriroVan.Rucksack.Abstractions
{
	/// <summary>
	///     Represents a Unity MonoBehaviour that will allow for the runtime injection of dependencies.
	/// </summary>
	public interface IDependantMonoBehaviour
	{
		/// <summary>
		///     Resolves attributes defined <see cref="ResolutionAttributeBase">fields and properties</see> within the class
		///     by injecting dependencies.
		/// </summary>
		void ResolveDependencies();
	}
}
