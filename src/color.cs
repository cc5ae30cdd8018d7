/*
 * Blinks a UI Text's color back and forth between Red and Green, switching direction once the
 * color equals the current target.
 */
using UnityEngine;
using UnityEngine.UI;

public class color : MonoBehaviour {
    public Color Red, Green;
    public bool green;
    // Use this for initialization
    void Start () {
		
	}

	// Update is called once per frame
	void Update () {
        if (green)
        {
            // Color.Lerp clamps t, so below 40 fps t reaches 1 and the color reaches the target in
            // a single frame.
            GetComponent<Text>().color = Color.Lerp(GetComponent<Text>().color, Green, 40 * Time.deltaTime);
            if (GetComponent<Text>().color == Green)
            {
                green = false;
            }
        }
        else
        {
            GetComponent<Text>().color = Color.Lerp(GetComponent<Text>().color, Red, 40 * Time.deltaTime);
            if (GetComponent<Text>().color == Red)
            {
                green = true;
            }
        }
	}
}
