using UnityEngine;

public static partial class Scenes
{
    // The land animals that Spawner expects to find in the scene already, for the given level.
    static void PlacedAnimals(string level)
    {
    }
}
