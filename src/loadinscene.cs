using UnityEngine;

/// <summary>
/// This class does nothing yet, whatever the ads flag holds.
/// </summary>
public class loadinscene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
