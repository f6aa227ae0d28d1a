using System;
using System.Linq;
using Studio.BriroVan.Rucksack.Components;
using UnityEngine;

namespace Studio.BriroVan.Rucksack.Example
{
	public class Banner : MonoBehaviour { }

	public class Torch : MonoBehaviour { }

	public class Bow : MonoBehaviour { }

	public class Horse : MonoBehaviour { }

	/// <summary>
	///     A user's script: its members are filled when the engine wakes it.
	/// </summary>
	public class Guard : DependantMonoBehaviour
	{
		[GetComponent] public Torch Torch;
		[GetComponentInParent] public Banner Banner;
		[GetComponentsInChildren] public Bow[] Bows;
		[GetComponent(false)] public Horse Horse;
	}

	/// <summary>
	///     Does the engine's part: builds a small hierarchy, then adds the guard, which wakes it.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			GameObject castle = new GameObject("Castle");
			castle.AddComponent<Banner>();
			GameObject keep = new GameObject("Keep");
			keep.transform.parent = castle.transform;
			keep.AddComponent<Torch>();
			foreach (string name in new[] { "Archer 1", "Archer 2" })
			{
				GameObject archer = new GameObject(name);
				archer.transform.parent = keep.transform;
				archer.AddComponent<Bow>();
			}

			Guard guard = keep.AddComponent<Guard>();

			Console.WriteLine("Torch from " + guard.Torch.name);
			Console.WriteLine("Banner from " + guard.Banner.name);
			Console.WriteLine(guard.Bows.Length + " bows from " + string.Join(", ", guard.Bows.Select(x => x.name)));
			Console.WriteLine("Horse: " + (guard.Horse == null ? "none" : guard.Horse.name));
		}
	}
}
