/*
 * Drives the in-game weapon switch and fire controls. The weapon index saved in PlayerPrefs is
 * activated at start, and a GUI button cycles through weaponList while no dialog is open and no
 * scene is loading. Holding the left button inside the fire area plays the current weapon's Fire
 * animation, and Reload plays half a second later. The choice is written back to PlayerPrefs on
 * every GUI pass, so the next scene starts with it.
 */
using System.Collections;
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    private FPSInputController gameGUI;
    public GameObject[] weaponList;
    public GameObject GunMachine;
    private int selectedWeapon;
    public GUIStyle GunChangeStyle;
    private Rect fireRect;
    private Rect changeRifleRect;
    private Rect rifleRectNormal;
    private Rect rifleRectHover;
    private float timeBetweenShots;

    private void Start()
    {
        gameGUI = GameObject.Find("Player").GetComponent<FPSInputController>();
        // The index must lie within weaponList; the default 0 is used when nothing is stored.
        selectedWeapon = PlayerPrefs.GetInt("selectedWeapon", 0);
        weaponList[selectedWeapon].SetActive(true);
        GunMachine = weaponList[selectedWeapon];
        rifleRectNormal = new Rect(Screen.width * 0.04f, Screen.width * 0.43f, Screen.width * 0.1f, Screen.width * 0.1f);
        rifleRectHover = new Rect(Screen.width * 0.03f, Screen.width * 0.42f, Screen.width * 0.11f, Screen.width * 0.11f);
        //left, top, width, height
        fireRect = new Rect(Screen.width * 0.87f, Screen.height * 0.82f, Screen.width * 0.1f, Screen.width * 0.1f);
    }

    private void Update()
    {
    }

    private void OnGUI()
    {
        HoverControl();
        // The switch button is drawn only while no level-failed, pause, completed or game-over
        // dialog is up and no scene is loading; firing below is not gated by this check.
        if (!FPSInputController.LevelFailedDialog && !gameGUI.GamePauseDialog && !gameGUI.LevelCompletedDialog && !gameGUI.GameOverDialog && !Application.isLoadingLevel)
        {
            if (GUI.Button(changeRifleRect, "", GunChangeStyle))
            {
                // Wraps to the first weapon after the last; for example, with 3 weapons, index 2
                // goes to 0.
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
        }
        PlayerPrefs.SetInt("selectedWeapon", selectedWeapon);
        GunMachine = weaponList[selectedWeapon];
        // Input.mousePosition counts y from the bottom and GUI rects from the top, so y is flipped
        // before the hit test.
        Vector2 adjustedPosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        // A weapon named Dummy02 never fires.
        if (fireRect.Contains(adjustedPosition) && Input.GetMouseButton(0) && GunMachine.name == "Dummy02")
        {
        }
        else if (fireRect.Contains(adjustedPosition) && Input.GetMouseButton(0) && timeBetweenShots < Time.time)
        {
            GunMachine.GetComponent<Animation>().CrossFade("Fire");
            // Two-second cooldown: the next shot needs Time.time to pass this value.
            timeBetweenShots = Time.time + 2f;
            StartCoroutine(ReloadWeapon());
        }
    }

    private void HoverControl()
    {
        Vector2 adjustedPosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        // The test uses last pass's rect, so the button stays enlarged at rifleRectHover while the
        // left button is held over it.
        if (changeRifleRect.Contains(adjustedPosition) && Input.GetMouseButton(0))
        {
            changeRifleRect = rifleRectHover;
        }
        else
        {
            changeRifleRect = rifleRectNormal;
        }
    }

    private IEnumerator ReloadWeapon()
    {
        // The rifle that fired reloads, even if another one is chosen meanwhile.
        GameObject firedRifle = GunMachine;
        yield return new WaitForSeconds(0.5f);
        firedRifle.GetComponent<Animation>().CrossFade("Reload");
    }
}
