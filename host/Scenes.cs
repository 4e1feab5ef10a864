// The scene setups: each builds, in code, the plainest objects that its scene's scripts find by
// name or hold in fields (shared/SCENES.md), with blank art.
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
	}
}
