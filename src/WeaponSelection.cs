/*
 * Runs the weapon picker screen. The weapon at selectedWeapon spins in place, Next and Back step
 * through weaponList with wrap-around, and Select saves the index to PlayerPrefs and opens the
 * level list for the selected hunt. Index 7 shows a price label, and pressing Select on it does
 * nothing, since only indices 0 to 6 are saved. On each GUI pass, HoverControl first swaps every
 * button rect between its normal and enlarged version, then the buttons are drawn. Escape or the
 * back button returns to Hunting-Selection.
 */
using UnityEngine;

public class WeaponSelection : MonoBehaviour
{
    public GameObject[] weaponList;
    public GUISkin ButtonSkin;
    public GUIStyle fontStyle;
    /// <summary>
    /// The starting index comes from the inspector and must lie within weaponList.
    /// </summary>
    public int selectedWeapon;
    /// <summary>
    /// Degrees per second of spin about the y axis, applied as Time.deltaTime times this value.
    /// </summary>
    private float rotationSpeed = 50f;
    private Rect nextRect;
    private Rect nextRectNormal;
    private Rect nextRectHover;
    private Rect backRect;
    private Rect backRectNormal;
    private Rect backRectHover;
    private Rect backStyleRect;
    private Rect backStyleRectNormal;
    private Rect backStyleRectHover;
    private Rect selectRect;
    private Rect selectRectNormal;
    private Rect selectRectHover;

    private void Start()
    {
        weaponList[selectedWeapon].SetActive(true);
        //Next
        nextRectNormal = new Rect(Screen.width * 0.82f, Screen.width * 0.25f, Screen.width * 0.16f, Screen.width * 0.07f);
        // Each hover rect is a pressed-state version of its normal rect, shifted by 0.01 of screen
        // width and 0.01 wider and taller. On a 1000-pixel-wide screen, Next is 160 by 70 at (820,
        // 250), and 170 by 80 at (810, 250) while pressed. Tops and heights also scale with width.
        nextRectHover = new Rect(Screen.width * 0.81f, Screen.width * 0.25f, Screen.width * 0.17f, Screen.width * 0.08f);
        //BACK
        backRectNormal = new Rect(Screen.width * 0.02f, Screen.width * 0.25f, Screen.width * 0.16f, Screen.width * 0.07f);
        backRectHover = new Rect(Screen.width * 0.01f, Screen.width * 0.24f, Screen.width * 0.17f, Screen.width * 0.08f);
        //style BACK
        backStyleRectNormal = new Rect(Screen.width * 0.02f, Screen.width * 0.5f, Screen.width * 0.19f, Screen.width * 0.07f);
        backStyleRectHover = new Rect(Screen.width * 0.01f, Screen.width * 0.49f, Screen.width * 0.2f, Screen.width * 0.08f);
        //Select Rift
        selectRectNormal = new Rect(Screen.width * 0.79f, Screen.width * 0.5f, Screen.width * 0.19f, Screen.width * 0.07f);
        selectRectHover = new Rect(Screen.width * 0.78f, Screen.width * 0.49f, Screen.width * 0.2f, Screen.width * 0.08f);
    }

    private void Update()
    {
        weaponList[selectedWeapon].transform.Rotate(0, Time.deltaTime * rotationSpeed, 0);
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GetComponent<AudioSource>().Play();
            Application.LoadLevel("Hunting-Selection");
        }
    }

    private void OnGUI()
    {
        // The price label shares fontStyle with the name. Its size is set here and then
        // overwritten by DisplayWeaponName later in the pass, and the yellow set there carries
        // over to this label on later passes.
        if (selectedWeapon == 7)
        {
            fontStyle.fontSize = Screen.width / 25;
            GUI.Label(new Rect(Screen.width * 0.38f, Screen.width * 0.23f, Screen.width * 0.12f, Screen.width * 0.12f), "", ButtonSkin.customStyles[4]);
            GUI.Label(new Rect(Screen.width * 0.48f, Screen.width * 0.25f, Screen.width * 0.12f, Screen.width * 0.12f), "1000$", fontStyle);
        }
        // Must run before the buttons so they are drawn with this pass's normal or hover rect.
        HoverControl();
        if (GUI.Button(nextRect, "", ButtonSkin.customStyles[0]))
        {
            GetComponent<AudioSource>().Play();
            LoadNextWeapon();
        }
        if (GUI.Button(backRect, "", ButtonSkin.customStyles[1]))
        {
            GetComponent<AudioSource>().Play();
            LoadPreviousWeapon();
        }
        if (GUI.Button(backStyleRect, "", ButtonSkin.customStyles[2]))
        {
            GetComponent<AudioSource>().Play();
            Application.LoadLevel("Hunting-Selection");
        }
        DisplayWeaponName();
        if (GUI.Button(selectRect, "", ButtonSkin.customStyles[3]))
        {
            GetComponent<AudioSource>().Play();
            // Only indices 0 to 6 can be chosen; with index 7, the button plays its sound and the
            // screen stays.
            if (selectedWeapon <= 6)
            {
                PlayerPrefs.SetInt("selectedWeapon", selectedWeapon);
                // Crocodile and Bear hunts have their own level scenes; every other animal goes to
                // Levels.
                if (AppLevelData.HuntingAnimalSelected == "Crocodile")
                {
                    Application.LoadLevel("CrocodileLevels");
                }
                else if (AppLevelData.HuntingAnimalSelected == "Bear")
                {
                    Application.LoadLevel("BearLevels");
                }
                else
                {
                    Application.LoadLevel("Levels");
                }
            }
        }
    }

    /// <summary>
    /// Names are fixed by index, so reordering weaponList needs matching changes here; any index
    /// above 7 shows AssaultRifle.
    /// </summary>
    private void DisplayWeaponName()
    {
        string weaponName = "AssaultRifle";
        fontStyle.normal.textColor = Color.yellow;
        fontStyle.fontSize = Screen.width / 15;

        if (selectedWeapon == 0)
        {
            weaponName = "Blaser R931";
        }
        else if (selectedWeapon == 1)
        {
            weaponName = "Barrett M90";
        }
        else if (selectedWeapon == 2)
        {
            weaponName = "AWC G2-R340";
        }
        else if (selectedWeapon == 3)
        {
            weaponName = "Bor rifle SS";
        }
        else if (selectedWeapon == 4)
        {
            weaponName = "Draguno SVU";
        }
        else if (selectedWeapon == 5)
        {
            weaponName = "FN Ballista";
        }
        else if (selectedWeapon == 6)
        {
            weaponName = "FN Model 30";
        }
        else if (selectedWeapon == 7)
        {
            weaponName = "Crossbow-C1";
        }
        GUI.Label(new Rect(Screen.width * 0.3f, Screen.width * 0.15f, Screen.width * 0.05f, Screen.width * 0.05f), weaponName, fontStyle);
    }

    private void LoadNextWeapon()
    {
        // Wraps from the last weapon to the first, and the old model is hidden before the new one
        // is shown.
        if (selectedWeapon == weaponList.Length - 1)
        {
            weaponList[selectedWeapon].SetActive(false);
            selectedWeapon = 0;
            weaponList[selectedWeapon].SetActive(true);
        }
        else
        {
            weaponList[selectedWeapon].SetActive(false);
            weaponList[selectedWeapon += 1].SetActive(true);
        }
    }

    private void LoadPreviousWeapon()
    {
        // Wraps from the first weapon to the last; for example, with 8 weapons, index 0 goes to 7.
        if (selectedWeapon == 0)
        {
            weaponList[selectedWeapon].SetActive(false);
            selectedWeapon = weaponList.Length - 1;
            weaponList[selectedWeapon].SetActive(true);
        }
        else
        {
            weaponList[selectedWeapon].SetActive(false);
            weaponList[selectedWeapon -= 1].SetActive(true);
        }
    }

    private void HoverControl()
    {
        Vector2 adjustedPosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        // Each check uses the rect from the previous pass, so a button stays enlarged while the
        // left mouse button is held over it. y is flipped because Input.mousePosition counts from
        // the bottom.
        if (nextRect.Contains(adjustedPosition) && Input.GetMouseButton(0))
        {
            nextRect = nextRectHover;
        }
        else
        {
            nextRect = nextRectNormal;
        }
        
        if (backRect.Contains(adjustedPosition) && Input.GetMouseButton(0))
        {
            backRect = backRectHover;
        }
        else
        {
            backRect = backRectNormal;
        }
        if (backStyleRect.Contains(adjustedPosition) && Input.GetMouseButton(0))
        {
            backStyleRect = backStyleRectHover;
        }
        else
        {
            backStyleRect = backStyleRectNormal;
        }
        if (selectRect.Contains(adjustedPosition) && Input.GetMouseButton(0))
        {
            selectRect = selectRectHover;
        }
        else
        {
            selectRect = selectRectNormal;
        }
    }
}
