/*
 * Loops a drag hint. Each frame it moves toward Target at TouchSpeed units per second, and within
 * 0.5 units it jumps back to its start and replays Touchh from the beginning. Touchh is switched
 * off once playbackTime passes 0.07.
 */
using UnityEngine;

public class tutorialCekme : MonoBehaviour
{
    Vector3 startpos;
    public Transform Target;
    public float TouchSpeed = 200;
    public Animator Touchh;
    // Start is called before the first frame update
    void Start()
    {
        startpos = transform.position;
    }

    // Update is called once per frame
    void Update()

    {  


        if (Touchh.playbackTime > 0.07f)
        {

            Touchh.enabled = false;

        }
        if(Vector3.Distance(transform.position, Target.transform.position) > 0.5f ) {

            transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, Time.deltaTime * TouchSpeed);

        } else {

            Touchh.enabled = true;
            transform.position = startpos;
            Touchh.StopPlayback();
            Touchh.Play("touchhh", 0, 0f);
        }


    }
}
