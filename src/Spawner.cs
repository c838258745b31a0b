/*
 * Sets up a hunting scene: it finds the prefab whose tag matches
 * AppLevelData.HuntingAnimalSelected, writes the target AppLevelData.AnimalCount for the loaded
 * scene and switches on matching scene props. In every hunt except crocodile and bear, it then
 * spawns animals. The count comes from the scene name ("1" to "9") and the animal tag, or, for the
 * "Crocodile" and "Bear" scenes, from a level saved in PlayerPrefs. TerrainFloor drops spawn
 * positions onto the ground by casting a ray down through PositionOnTerrain.
 * getSelectedAnimalHunting must run before AnimalSpawner, because spawning reads the ObjectAnimal
 * and AnimalCount it sets.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public float timeSpawn = 3f;
    /// <summary>
    /// Candidate animal prefabs; the first one whose tag equals AppLevelData.HuntingAnimalSelected
    /// becomes ObjectAnimal.
    /// </summary>
    public GameObject[] Animals;
    /// <summary>
    /// The prefab that gets spawned. It is public, so the inspector value stays when no tag in
    /// Animals matches, and it must not be null by the time its tag is read.
    /// </summary>
    public GameObject ObjectAnimal;
    private float timetemp;
    /// <summary>
    /// Half-width of the square around this object where stags are placed. Because it is an int,
    /// Random.Range gives offsets from -radiun up to radiun - 1.
    /// </summary>
    public int radiun;
    /// <summary>
    /// Every scene object sharing ObjectAnimal's tag, including the new instances; it is filled
    /// only in hunts other than crocodile and bear.
    /// </summary>
    private GameObject[] gos;
    private AppLevelData AppLData;
    /// <summary>
    /// Points that spawnHunter picks from at random; it needs at least one entry when that method
    /// runs.
    /// </summary>
    private GameObject[] SpawnerPoints;
    /// <summary>
    /// Scene props switched on for Lion hunts in levels 1 to 9, and for Wolf and Bear hunts in
    /// levels 3 to 9.
    /// </summary>
    public GameObject lionCaseObjects;
    /// <summary>
    /// Scene props switched on for Rhino hunts in levels 1 to 5, and for Hippo hunts in levels 3 to
    /// 5.
    /// </summary>
    public GameObject rhinoCaseObjects;
    /// <summary>
    /// One object per crocodile level, indexed by the saved level minus one; the array needs an
    /// entry for every level that can be saved.
    /// </summary>
    public GameObject[] crocodileLevels;
    /// <summary>
    /// One object per bear level, indexed by the saved level minus one, under the same rule as
    /// crocodileLevels.
    /// </summary>
    public GameObject[] bearLevels;

    private void Awake()
    {
    }

    private void Start()
    {
        // Must come first: it picks ObjectAnimal and sets AnimalCount, and AnimalSpawner reads
        // both.
        getSelectedAnimalHunting();

        // The spawner's own mesh, if it has one, is hidden so that it marks the spawn centre
        // without being drawn.
        if (GetComponent<Renderer>())
        {
            GetComponent<Renderer>().enabled = false;
        }

        timetemp = Time.time;
        // Crocodile and bear hunts use the level objects activated in getSelectedAnimalHunting
        // rather than spawning here.
        if (AppLevelData.HuntingAnimalSelected != "Crocodile" && AppLevelData.HuntingAnimalSelected != "Bear")
        {
            AnimalSpawner();
            // Collected after spawning, so the array holds the new instances as well as any that
            // were already in the scene.
            gos = GameObject.FindGameObjectsWithTag(ObjectAnimal.tag);
        }
    }

    /// <summary>
    /// Resolves ObjectAnimal from the selected hunt, then sets the count and props from the scene
    /// name. A scene name that matches no branch, or a tag with no case in that level's switch,
    /// leaves AnimalCount as it was.
    /// </summary>
    private void getSelectedAnimalHunting()
    {
        foreach (GameObject a in Animals)
        {
            // The first match wins because of the break; tags are compared case-sensitively with
            // string.Equals.
            if (a.tag.Equals(AppLevelData.HuntingAnimalSelected))
            {
                ObjectAnimal = a;
                break;
            }
        }

        // Numbered scenes hold the regular hunts, and counts grow with the level; for example,
        // Stag goes 3, 5, 6, 7, 9, 10, 11, 12, 15 for levels 1 to 9.
        if (Application.loadedLevelName.Equals("1"))
        {
            switch (ObjectAnimal.tag)
            {
                case "Stag":
                    AppLevelData.AnimalCount = 3f;
                    break;

                case "Wolf":
                    AppLevelData.AnimalCount = 2f;
                    break;

                case "Hippo":
                    AppLevelData.AnimalCount = 2f;
                    break;

                // Rhino hunts target a single animal in levels 1 to 5 and show the rhino props.
                case "Rhino":
                    AppLevelData.AnimalCount = 1f;
                    rhinoCaseObjects.SetActive(true);
                    break;

                case "Bear":
                    AppLevelData.AnimalCount = 2f;
                    break;

                case "Elephant":
                    AppLevelData.AnimalCount = 2f;
                    break;

                case "Lion":
                    AppLevelData.AnimalCount = 2f;
                    lionCaseObjects.SetActive(true);
                    break;
            }
        }
        else if (Application.loadedLevelName.Equals("2"))
        {
            switch (ObjectAnimal.tag)
            {
                case "Stag":
                    AppLevelData.AnimalCount = 5f;
                    break;

                case "Wolf":
                    AppLevelData.AnimalCount = 3f;
                    break;

                case "Bear":
                    AppLevelData.AnimalCount = 3f;
                    break;

                case "Hippo":
                    AppLevelData.AnimalCount = 3f;
                    break;

                case "Rhino":
                    AppLevelData.AnimalCount = 1f;
                    rhinoCaseObjects.SetActive(true);
                    break;

                case "Elephant":
                    AppLevelData.AnimalCount = 3f;
                    break;

                case "Lion":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;
            }
        }
        else if (Application.loadedLevelName.Equals("3"))
        {
            // From level 3 to level 5, Wolf and Bear share the lion props, Hippo shares the rhino
            // props, and each of these has a count of 1.
            switch (ObjectAnimal.tag)
            {
                case "Stag":
                    AppLevelData.AnimalCount = 6f;
                    break;

                case "Wolf":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Bear":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Lion":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Hippo":
                    AppLevelData.AnimalCount = 1f;
                    rhinoCaseObjects.SetActive(true);
                    break;

                case "Rhino":
                    AppLevelData.AnimalCount = 1f;
                    rhinoCaseObjects.SetActive(true);
                    break;

                case "Elephant":
                    AppLevelData.AnimalCount = 3f;
                    break;
            }
        }
        else if (Application.loadedLevelName.Equals("4"))
        {
            switch (ObjectAnimal.tag)
            {
                case "Stag":
                    AppLevelData.AnimalCount = 7f;
                    break;

                case "Wolf":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Bear":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Lion":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Hippo":
                    AppLevelData.AnimalCount = 1f;
                    rhinoCaseObjects.SetActive(true);
                    break;

                case "Rhino":
                    AppLevelData.AnimalCount = 1f;
                    rhinoCaseObjects.SetActive(true);
                    break;

                case "Elephant":
                    AppLevelData.AnimalCount = 4f;
                    break;
            }
        }
        else if (Application.loadedLevelName.Equals("5"))
        {
            switch (ObjectAnimal.tag)
            {
                case "Stag":
                    AppLevelData.AnimalCount = 9f;
                    break;

                case "Wolf":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Bear":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Lion":
                    AppLevelData.AnimalCount = 1f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Hippo":
                    AppLevelData.AnimalCount = 1f;
                    rhinoCaseObjects.SetActive(true);
                    break;

                case "Rhino":
                    AppLevelData.AnimalCount = 1f;
                    rhinoCaseObjects.SetActive(true);
                    break;

                case "Elephant":
                    AppLevelData.AnimalCount = 5f;
                    break;
            }
        }
        else if (Application.loadedLevelName.Equals("6"))
        {
            // From level 6, Hippo, Rhino and Elephant switch on no props, and their count equals
            // the level number (6 to 9); Wolf, Bear and Lion get 2, 2, 3, 3.
            switch (ObjectAnimal.tag)
            {
                case "Stag":
                    AppLevelData.AnimalCount = 10f;
                    break;

                case "Wolf":
                    AppLevelData.AnimalCount = 2f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Bear":
                    AppLevelData.AnimalCount = 2f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Lion":
                    AppLevelData.AnimalCount = 2f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Hippo":
                    AppLevelData.AnimalCount = 6f;
                    break;

                case "Rhino":
                    AppLevelData.AnimalCount = 6f;
                    break;

                case "Elephant":
                    AppLevelData.AnimalCount = 6f;
                    break;
            }
        }
        else if (Application.loadedLevelName.Equals("7"))
        {
            switch (ObjectAnimal.tag)
            {
                case "Stag":
                    AppLevelData.AnimalCount = 11f;
                    break;

                case "Wolf":
                    AppLevelData.AnimalCount = 2f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Bear":
                    AppLevelData.AnimalCount = 2f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Lion":
                    AppLevelData.AnimalCount = 2f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Hippo":
                    AppLevelData.AnimalCount = 7f;
                    break;

                case "Rhino":
                    AppLevelData.AnimalCount = 7f;
                    break;

                case "Elephant":
                    AppLevelData.AnimalCount = 7f;
                    break;
            }
        }
        else if (Application.loadedLevelName.Equals("8"))
        {
            switch (ObjectAnimal.tag)
            {
                case "Stag":
                    AppLevelData.AnimalCount = 12f;
                    break;

                case "Wolf":
                    AppLevelData.AnimalCount = 3f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Bear":
                    AppLevelData.AnimalCount = 3f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Lion":
                    AppLevelData.AnimalCount = 3f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Hippo":
                    AppLevelData.AnimalCount = 8f;
                    break;

                case "Rhino":
                    AppLevelData.AnimalCount = 8f;
                    break;

                case "Elephant":
                    AppLevelData.AnimalCount = 8f;
                    break;
            }
        }
        else if (Application.loadedLevelName.Equals("9"))
        {
            switch (ObjectAnimal.tag)
            {
                case "Stag":
                    AppLevelData.AnimalCount = 15f;
                    break;

                case "Wolf":
                    AppLevelData.AnimalCount = 3f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Bear":
                    AppLevelData.AnimalCount = 3f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Lion":
                    AppLevelData.AnimalCount = 3f;
                    lionCaseObjects.SetActive(true);
                    break;

                case "Hippo":
                    AppLevelData.AnimalCount = 9f;
                    break;

                case "Rhino":
                    AppLevelData.AnimalCount = 9f;
                    break;

                case "Elephant":
                    AppLevelData.AnimalCount = 9f;
                    break;
            }
        }

        //for croc hunt levels
        if (Application.loadedLevelName.Equals("Crocodile"))
        {
            // The saved level defaults to 1 when nothing is stored, and its object at index level
            // - 1 is activated, so the level must be at least 1 and within crocodileLevels. Counts
            // are 1 for level 1, 2 for levels 2 to 4, 4 for levels 5 to 7, 5 for level 8 and 6 for
            // level 9.
            int level = PlayerPrefs.GetInt("CurrentCrocodileLevel", 1);
            if (level == 1)
            {
                AppLevelData.AnimalCount = 1f;
                crocodileLevels[level - 1].SetActive(true);
            }
            else if (level == 2)
            {
                AppLevelData.AnimalCount = 2f;
                crocodileLevels[level - 1].SetActive(true);
            }
            else if (level == 3)
            {
                AppLevelData.AnimalCount = 2f;
                crocodileLevels[level - 1].SetActive(true);
            }
            else if (level == 4)
            {
                AppLevelData.AnimalCount = 2f;
                crocodileLevels[level - 1].SetActive(true);
            }
            else if (level == 5)
            {
                AppLevelData.AnimalCount = 4f;
                crocodileLevels[level - 1].SetActive(true);
            }
            else if (level == 6)
            {
                AppLevelData.AnimalCount = 4f;
                crocodileLevels[level - 1].SetActive(true);
            }
            else if (level == 7)
            {
                AppLevelData.AnimalCount = 4f;
                crocodileLevels[level - 1].SetActive(true);
            }
            else if (level == 8)
            {
                AppLevelData.AnimalCount = 5f;
                crocodileLevels[level - 1].SetActive(true);
            }
            else if (level == 9)
            {
                AppLevelData.AnimalCount = 6f;
                crocodileLevels[level - 1].SetActive(true);
            }
            else
            {
                // Any other level gets 10 animals and still indexes crocodileLevels[level - 1];
                // for example, level 10 needs an entry at index 9.
                AppLevelData.AnimalCount = 10f;
                crocodileLevels[level - 1].SetActive(true);
            }
        }

        //for bear hunting levels
        if (Application.loadedLevelName.Equals("Bear"))
        {
            // Same scheme as the crocodile block, keyed by CurrentBearLevel: 1 animal for levels 1
            // to 4, 2 for levels 5 to 8, 3 for level 9, and 10 otherwise.
            int level = PlayerPrefs.GetInt("CurrentBearLevel", 1);
            if (level == 1)
            {
                AppLevelData.AnimalCount = 1f;
                bearLevels[level - 1].SetActive(true);
            }
            else if (level == 2)
            {
                AppLevelData.AnimalCount = 1f;
                bearLevels[level - 1].SetActive(true);
            }
            else if (level == 3)
            {
                AppLevelData.AnimalCount = 1f;
                bearLevels[level - 1].SetActive(true);
            }
            else if (level == 4)
            {
                AppLevelData.AnimalCount = 1f;
                bearLevels[level - 1].SetActive(true);
            }
            else if (level == 5)
            {
                AppLevelData.AnimalCount = 2f;
                bearLevels[level - 1].SetActive(true);
            }
            else if (level == 6)
            {
                AppLevelData.AnimalCount = 2f;
                bearLevels[level - 1].SetActive(true);
            }
            else if (level == 7)
            {
                AppLevelData.AnimalCount = 2f;
                bearLevels[level - 1].SetActive(true);
            }
            else if (level == 8)
            {
                AppLevelData.AnimalCount = 2f;
                bearLevels[level - 1].SetActive(true);
            }
            else if (level == 9)
            {
                AppLevelData.AnimalCount = 3f;
                bearLevels[level - 1].SetActive(true);
            }
            else
            {
                AppLevelData.AnimalCount = 10f;
                bearLevels[level - 1].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Only the Stag and Lion tags reach a branch here; any other tag spawns nothing in this
    /// method.
    /// </summary>
    private void AnimalSpawner()
    {
        if (ObjectAnimal.tag.Equals("Stag"))
        {
            // Spawns three more than the target count. For example, AnimalCount 5 in level 2 runs
            // i from 0 to 7, giving 8 stags. Each lands at a random x/z offset from this object,
            // and TerrainFloor replaces its height, so the y passed in only sets where the ray
            // starts.
            for (int i = 0; i < (AppLevelData.AnimalCount + 3f); i++)
                Instantiate(ObjectAnimal, TerrainFloor(transform.position + new Vector3(Random.Range(-radiun, radiun), transform.position.y, Random.Range(-radiun, radiun))), Quaternion.identity);
        }
        else if (ObjectAnimal.tag.Equals("Lion"))
        {
            // The lion props were already switched on in getSelectedAnimalHunting; this call
            // creates no instances.
            LionCaseSpawner();
        }
    }

    private void LionCaseSpawner()
    {
        if (Application.loadedLevelName.Equals("1"))
        {
        }
        if (Application.loadedLevelName.Equals("2"))
        {
        }
    }

    private void spawnHunter()
    {
        // Random.Range with ints excludes the upper bound, so the index falls between 0 and Length
        // - 1.
        Instantiate(ObjectAnimal, TerrainFloor(SpawnerPoints[Random.Range(0, SpawnerPoints.Length)].transform.position), Quaternion.identity);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Returns a hit whose point is the given position, unless a Terrain exists and a ray straight
    /// down from that position strikes a collider; in that case the real hit is returned. The ray
    /// is not limited to the terrain, so any collider below counts.
    /// </summary>
    public RaycastHit PositionOnTerrain(Vector3 position)
    {
        RaycastHit returnRay = new RaycastHit();
        returnRay.point = position;

        // FindObjectOfType returns null when no active Terrain exists, and then the fallback point
        // is kept.
        if (FindObjectOfType(typeof(Terrain)))
        {
            Terrain currentTerrain = (Terrain)FindObjectOfType(typeof(Terrain));
            if (currentTerrain)
            {
                RaycastHit hit;
                if (Physics.Raycast(position, -Vector3.up, out hit))
                {
                    returnRay = hit;
                }
            }
            else
                Debug.Log("No Terrain");
        }

        return returnRay;
    }

    /// <summary>
    /// Moves a point to 1 unit above the ground below it, keeping x and z. The ray starts 100 units
    /// higher, so ground up to that height is still found. For example, (10, 0, 5) over ground at
    /// height 3 gives (10, 4, 5). With no hit, the fallback point is the ray start, so y becomes
    /// position.y + 101.
    /// </summary>
    public Vector3 TerrainFloor(Vector3 position)
    {
        Vector3 floored = position;
        RaycastHit ray = PositionOnTerrain(position + Vector3.up * 100);

        floored = new Vector3(position.x, ray.point.y + 1.0f, position.z);

        return floored;
    }
}
