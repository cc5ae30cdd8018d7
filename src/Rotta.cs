/*
 * Wobbles the object around its z axis in bursts. Two coroutines switch basla on and off at random
 * intervals of 0.3 to 0.8 seconds. While basla is true, LateUpdate swings the z angle back and
 * forth between roughly +20 and −20 degrees; while it is false, LateUpdate eases all angles back
 * to zero. A public method opens an external web page.
 */
using UnityEngine;
using System.Collections;

public class Rotta : MonoBehaviour {
    
    public bool basla;

    private float ekle;

    public bool once=true;

    private void Start()
    {
        StartCoroutine(wait());
         
    }

    /// <summary>
    /// wait and waitKapat start each other, so the on/off alternation never ends on its own.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(Random.Range(0.3f,0.8f));
        basla = true;
        StartCoroutine(waitKapat());
    }
    IEnumerator waitKapat()
    {
        yield return new WaitForSeconds(Random.Range(0.3f, 0.8f));
        basla = false;
        StartCoroutine(wait());
    }

    private void LateUpdate()
    {
        if (basla)
        {
            if (once)
            {
                // ekle grows every frame, so the swing speeds up. eulerAngles.z reads 0 to 360, so
                // the 20 to 180 window catches the first tilt past +20 degrees.
                ekle += Time.deltaTime *5f;
                
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + ekle);
                    if (transform.eulerAngles.z > 20)
                    {
                        if (transform.eulerAngles.z < 180)
                        {
                            once = false;
                            ekle = 0;
                        }
                    }
                
            }
            else
            {
                ekle -= Time.deltaTime *5f;
                
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + ekle);
                    // A negative tilt reads as 360 minus the angle, so z below 340 but above 25
                    // means the swing has passed about −20 degrees.
                    if (transform.eulerAngles.z < 340)
                    {
                        if (transform.eulerAngles.z > 25)
                        {
                            once = true;
                            ekle = 0;
                        }
                    }
                
            }
        }
        else
        {
            // Each frame moves every angle a fraction of 10 × deltaTime toward 0. LerpAngle takes
            // the short way across the 0/360 seam.
            transform.eulerAngles = new Vector3(Mathf.LerpAngle(transform.eulerAngles.x, 0, Time.deltaTime * 10f), Mathf.LerpAngle(transform.eulerAngles.y, 0, Time.deltaTime * 10f), Mathf.LerpAngle(transform.eulerAngles.z, 0, Time.deltaTime * 10f));
        }
    }

    


    public void privacypolicy()
    {
        Application.OpenURL("https://drive.google.com/file/d/PRIVACY_POLICY_FILE_ID/view?usp=sharing");
    }
}
