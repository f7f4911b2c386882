/*
 * Sets up the level scene from two values saved in PlayerPrefs: "planSelected" picks which plane
 * object to switch on, and "level_number" picks the level. In Awake it switches that plane on and
 * then calls levelselection. For level_number 1 to 20, levelselection activates Levels[n-1] and
 * picks one of four skyboxes, five levels to each. It also clears "SelectionPanel" and moves the
 * chosen plane to a fixed spawn position with a yaw-only rotation. The menu's LevelSelectionBtn
 * and unlock write these keys before the "Main" scene loads, so both must be saved before this
 * Awake runs.
 */
using UnityEngine;

public class levelSelection : MonoBehaviour
{
    /// <summary>
    /// Plane objects indexed by the saved planSelected value. Only the one at that index is
    /// activated and placed; the rest keep whatever state the scene gave them.
    /// </summary>
    public GameObject[] Aeroplans;

    /// <summary>
    /// Read once in Awake and reused by every branch of levelselection to reach the same plane.
    /// </summary>
    private int AeroplanNo;

    /// <summary>
    /// Level roots where entry n-1 belongs to level n. The highest level reads index 19, so the
    /// array needs at least 20 entries.
    /// </summary>
    public GameObject[] Levels;

    /// <summary>
    /// Skybox for levels 1–5; sky2 covers levels 6–10, sky3 covers 11–15 and sky4 covers 16–20.
    /// </summary>
    public Material sky1;

    public Material sky2;

    public Material sky3;

    public Material sky4;

    private int PlaneSelected;

    /// <summary>
    /// Work is done in Awake, so the plane and level are active and placed before Start runs on the
    /// scene's components.
    /// </summary>
    void Awake()
    {
        // A missing key reads as 0, which selects the first plane. Any stored value must be a
        // valid index into Aeroplans.
        AeroplanNo = PlayerPrefs.GetInt("planSelected");
        Aeroplans[AeroplanNo].SetActive(true);

        //For calling out the required Level (which is Selected)  

        levelselection();


    }

    void Update()
    {
    }


    /// <summary>
    /// Each if reads level_number again. The tests exclude each other, so at most one branch runs.
    /// A value outside 1–20 leaves every level inactive, leaves the skybox unchanged and leaves the
    /// plane at its scene position.
    /// </summary>
    void levelselection()
    {



        if (PlayerPrefs.GetInt("level_number") == 1)
        {

            // The menu's Awake opens the level panel directly only when this key is 1. Writing 0
            // here means the next menu load starts at the start panel.
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky1;
            Levels[0].SetActive(true);
            // Position and rotation are set in world space. Every rotation in this method is
            // Euler(0, y, 0), so only the yaw changes between levels.
            Aeroplans[AeroplanNo].transform.position = new Vector3(74, 2, 20);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }

        if (PlayerPrefs.GetInt("level_number") == 2)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky1;
            Levels[1].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(1220, -26, 3087);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 3)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky1;
            Levels[2].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(-2072, 15, 658);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 4)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky1;
            Levels[3].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(2469, 30, 935);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 264f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 5)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky1;
            Levels[4].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(-1577, 14, 3167);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        // Levels 6–10 share sky2.
        if (PlayerPrefs.GetInt("level_number") == 6)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky2;
            Levels[5].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(2401, 30, 927);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 260f, 0f);
        }
        // Example: level_number 7 activates Levels[6], sets sky2 and spawns the plane at (8, 1,
        // 21) with yaw 0.
        if (PlayerPrefs.GetInt("level_number") == 7)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky2;
            Levels[6].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(8, 1, 21);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 8)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky2;
            Levels[7].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(-2073, 12, 777);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 9)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky2;
            Levels[8].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(8, 0, 215);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 10)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky2;
            Levels[9].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(-1743, 20, 2989);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        }
        // Levels 11–15 share sky3.
        if (PlayerPrefs.GetInt("level_number") == 11)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky3;
            Levels[10].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(11, 2, 81);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 12)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky3;
            Levels[11].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(135, 30, 2278);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 13)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky3;
            Levels[12].SetActive(true);
            // This is the same spawn pose as level 3, used with a different level root and under
            // sky3.
            Aeroplans[AeroplanNo].transform.position = new Vector3(-2072, 15, 658);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 14)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky3;
            Levels[13].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(33, 23, 1985);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 15)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky3;
            Levels[14].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(5, 1, 68);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        }
        // Levels 16–20 share sky4. A yaw of -90 is the same heading as 270 degrees, close to level
        // 4's 264 at a nearly identical position.
        if (PlayerPrefs.GetInt("level_number") == 16)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky4;
            Levels[15].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(2469, 31, 933);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, -90f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 17)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky4;
            Levels[16].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(1218, 1, 3087);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 18)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky4;
            Levels[17].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(126, 22, 2337);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        if (PlayerPrefs.GetInt("level_number") == 19)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky4;
            Levels[18].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(-1604, 17, 3116);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        // Level 20 is the last value handled; a higher level_number matches no branch.
        if (PlayerPrefs.GetInt("level_number") == 20)
        {
            PlayerPrefs.SetInt("SelectionPanel", 0);
            RenderSettings.skybox = sky4;
            Levels[19].SetActive(true);
            Aeroplans[AeroplanNo].transform.position = new Vector3(22, 23, 2340);
            Aeroplans[AeroplanNo].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }



    }

    public void hideloadingbar()
    {


    }
}
