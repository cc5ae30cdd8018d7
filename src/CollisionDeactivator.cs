/*
 * Five seconds after a 2D collision, deactivates the other object, but only while this object has
 * no parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionDeactivator : MonoBehaviour {




	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (transform.root == transform)
        {
            StartCoroutine(sill(col.gameObject));
        }
    }
    /// <summary>
    /// Each collision starts its own coroutine, so repeated hits schedule repeated deactivations.
    /// </summary>
    IEnumerator sill(GameObject sil)
    {
        yield return new WaitForSeconds(5);
        sil.gameObject.SetActive(false);
    }
}
