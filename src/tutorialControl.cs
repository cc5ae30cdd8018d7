using UnityEngine;

public class tutorialControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("tutorial") < 3)
        {
            transform.GetChild(PlayerPrefs.GetInt("tutorial")).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("nextMission") == 10)
        {
            transform.GetChild(3).gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
