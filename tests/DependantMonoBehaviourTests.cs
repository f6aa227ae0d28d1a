/*
 * Checks that members marked with the lookup attributes are filled when a dependant component is
 * added to a game object, and how a missing match is reported. The component classes below are
 * fixtures, each declaring marked fields or properties, public or private. Each test builds its
 * hierarchy first and adds the dependant last, because members are filled during AddComponent; a
 * component added later is seen only when ResolveDependencies runs again.
 */
using System;
using System.IO;
using Studio.BriroVan.Rucksack.Components;
using UnityEngine;
using Xunit;

namespace Studio.BriroVan.Rucksack.Tests
{
	public class Weapon : MonoBehaviour { }

	public class Shield : MonoBehaviour { }

	public class Soldier : DependantMonoBehaviour
	{
		[GetComponent] public Weapon Weapon;
		[GetComponent] public Shield Shield { get; set; }
	}

	public class Trooper : DependantMonoBehaviour
	{
		[GetComponent] private Weapon weapon;
		[GetComponent] private Shield shield { get; set; }
		public Weapon Sidearm => weapon;
		public Shield Buckler => shield;
	}

	public class Veteran : Trooper { }

	public class Squad : DependantMonoBehaviour
	{
		[GetComponentInChildren] public Weapon Weapon;
		[GetComponentInParent] public Shield Shield { get; set; }
	}

	public class Armoury : DependantMonoBehaviour
	{
		[GetComponents] public Weapon[] Own;
		[GetComponentsInChildren] public Weapon[] Below { get; set; }
		[GetComponentsInParent] public Shield[] Above;
	}

	public class Sentry : DependantMonoBehaviour
	{
		[GetComponent] public Weapon Weapon;
	}

	public class Scout : DependantMonoBehaviour
	{
		[GetComponent(false)] public Weapon Weapon;
	}

	/// <summary>
	///     Each test adds the component through <see cref="GameObject.AddComponent{T}" />, so Awake runs as the engine runs it.
	/// </summary>
	public class DependantMonoBehaviourTests
	{
		/// <summary>
		/// Creates a named game object under the parent and returns it, so a test can chain
		/// AddComponent on the child.
		/// </summary>
		private static GameObject Under(string name, GameObject parent)
		{
			GameObject gameObject = new GameObject(name);
			gameObject.transform.parent = parent.transform;
			return gameObject;
		}

		[Fact]
		public void GetComponentFillsFieldAndPropertyFromTheSameObject()
		{
			GameObject gameObject = new GameObject("Soldier");
			Weapon weapon = gameObject.AddComponent<Weapon>();
			Shield shield = gameObject.AddComponent<Shield>();

			Soldier soldier = gameObject.AddComponent<Soldier>();

			Assert.Same(weapon, soldier.Weapon);
			Assert.Same(shield, soldier.Shield);

			// Private members declared by a base class are filled too.
			Veteran veteran = gameObject.AddComponent<Veteran>();
			Assert.Same(weapon, veteran.Sidearm);
			Assert.Same(shield, veteran.Buckler);
		}

		[Fact]
		public void InChildrenAndInParentFillFromAChildAndAParent()
		{
			GameObject parent = new GameObject("Camp");
			Shield shield = parent.AddComponent<Shield>();
			GameObject middle = Under("Squad", parent);
			Weapon weapon = Under("Recruit", middle).AddComponent<Weapon>();

			// GetComponentInParent searches the Squad object itself before Camp, so a Shield on
			// the middle object would win over Camp's.
			Squad squad = middle.AddComponent<Squad>();

			Assert.Same(weapon, squad.Weapon);
			Assert.Same(shield, squad.Shield);
		}

		[Fact]
		public void ArrayAttributesFillTypedArraysWithEveryMatchOrNone()
		{
			GameObject middle = Under("Armoury", new GameObject("Castle"));
			Weapon sword = middle.AddComponent<Weapon>();
			Weapon axe = middle.AddComponent<Weapon>();
			Weapon bow = Under("Tower", middle).AddComponent<Weapon>();

			Armoury armoury = middle.AddComponent<Armoury>();

			// Matches come in the order they were added, and Below lists the object's own weapons
			// before the Tower child's because the search starts at the object itself.
			Assert.Equal(new[] { sword, axe }, armoury.Own);
			Assert.Equal(new[] { sword, axe, bow }, armoury.Below);
			// Neither Armoury nor Castle has a Shield, and the test expects an empty array, not
			// null.
			Assert.Empty(armoury.Above);
		}

		[Fact]
		public void MissingDependencyThrowsByDefaultAndOnlyWarnsWithFalse()
		{
			// With the default attribute a missing Weapon raises an exception out of AddComponent,
			// and its message names the type and the quoted object name.
			MissingComponentException exception = Assert.Throws<MissingComponentException>(() => new GameObject("Gate").AddComponent<Sentry>());
			Assert.Contains(typeof(Weapon).ToString(), exception.Message);
			Assert.Contains("\"Gate\"", exception.Message);

			// Scout's warning goes to the console, so standard output is captured here and
			// restored in finally even if AddComponent throws.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			Scout scout;
			try
			{
				scout = new GameObject("Field").AddComponent<Scout>();
			}
			finally
			{
				Console.SetOut(console);
			}

			Assert.Null(scout.Weapon);
			Assert.Contains("MissingComponentException", output.ToString());
			Assert.Contains("\"Field\"", output.ToString());
		}

		[Fact]
		public void ResolveDependenciesAgainFillsTheMemberThatWasMissing()
		{
			GameObject gameObject = new GameObject("Scout");
			// Scout is added before the Weapon exists, so its Awake leaves the member null; the
			// explicit call below repeats the lookup.
			Scout scout = gameObject.AddComponent<Scout>();
			Weapon weapon = gameObject.AddComponent<Weapon>();

			scout.ResolveDependencies();

			Assert.Same(weapon, scout.Weapon);
		}
	}
}
