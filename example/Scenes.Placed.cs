using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    // The placed hunts: tag, script, the first one's distance (inside its charge range; the rest stand
    // 58 to 79 out), the clips it plays, its count per level "1".."9" by Spawner (0: case objects serve).
    static readonly (string tag, Type script, float near, string[] clips, int[] counts)[] PlacedHunts =
    {
        ("Hippo", typeof(HippoScript), 45f, new[] { "walk", "run", "idle1", "idle2", "bite", "getHit", "death" }, new[] { 2, 3, 0, 0, 0, 6, 7, 8, 9 }),
        ("Elephant", typeof(ElephantScript), 25f, new[] { "walk", "run", "amble", "ambleComboAttack", "ambleTuskAttack", "TuskComboAttack", "idleLookAround", "idleEat", "getHit", "death" }, new[] { 2, 3, 3, 4, 5, 6, 7, 8, 9 }),
        ("Wolf", typeof(WolfScript), 25f, new[] { "walk", "run", "howl", "idleLookAround", "idleNormal", "standBite", "getHit", "death" }, new[] { 2, 3, 0, 0, 0, 0, 0, 0, 0 }),
        ("Rhino", typeof(RhinoScript), 25f, new[] { "walk", "run", "Take 001", "idleEat", "2HitAttack", "simpleAttack", "getHit", "death" }, new[] { 0, 0, 0, 0, 0, 6, 7, 8, 9 }),
    };

    // The hunted animals Spawner expects in the scene already (no others: they would charge the player).
    static void PlacedAnimals(string level)
    {
        foreach (var hunt in PlacedHunts.Where(h => h.tag == AppLevelData.HuntingAnimalSelected))
        {
            for (int i = 0; i < hunt.counts[int.Parse(level) - 1]; i++)
            {
                float angle = (i % 2 == 0 ? 1 : -1) * (8 + 12 * (i / 2)) * Mathf.Deg2Rad;
                float distance = i == 0 ? hunt.near : 55 + 3 * i;
                GameObject animal = Obj(hunt.tag + (i + 1), hunt.tag, new Vector3(Mathf.Sin(angle), 0f, Mathf.Cos(angle)) * distance);
                Clips(animal, hunt.clips);
                animal.AddComponent<Rigidbody>();
                animal.AddComponent<AudioSource>();
                Box<BoxCollider>(animal, new Vector3(0f, 1.2f, 0f), new Vector3(2.5f, 2.4f, 4f));
                Box<BoxCollider>(animal, new Vector3(0f, 1.8f, 2.4f), new Vector3(1.2f, 1.2f, 1.2f));
                animal.AddComponent(hunt.script);
            }
        }
    }
}
