namespace Studio.BriroVan.Rucksack.Components
{
	public abstract partial class DependantMonoBehaviour
	{
		/// <inheritdoc />
		public void ResolveDependencies()
		{
			Resolve<GetComponentAttribute>(GetComponent);
			Resolve<GetComponentInChildrenAttribute>(GetComponentInChildren);
			Resolve<GetComponentInParentAttribute>(GetComponentInParent);
			Resolve<GetComponentsAttribute>(GetComponents);
			Resolve<GetComponentsInChildrenAttribute>(GetComponentsInChildren);
			Resolve<GetComponentsInParentAttribute>(GetComponentsInParent);
		}

		/// <summary>
		///     Called by Unity when the component wakes, so the members are filled before they are used.
		/// </summary>
		protected virtual void Awake() => ResolveDependencies();
	}
}
