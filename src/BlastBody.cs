/*
 * Turns this body into a short blast when it is hit hard. It records up to ten touching bodies
 * that have a Rigidbody2D. A hit faster than 2.5 plays its sound and animation, makes it static,
 * widens its circle collider into a radius-5 trigger and pushes every recorded body away. Bodies
 * entering that trigger get the same push. The wait coroutine then removes the edge collider, and
 * the object goes 0.9 seconds after the hit.
 */
using System.Collections;
using UnityEngine;

public class BlastBody : MonoBehaviour {
    public Transform[] degenler;
    public int Contactsayi;
    // Start is called before the first frame update
    void Start() {
        degenler = new Transform[10];
    }
    /// <summary>
    /// Leaves Contactsayi at the highest-index null slot, because later matches overwrite earlier
    /// ones. With all ten slots full it keeps its previous value, so that slot is overwritten.
    /// </summary>
    public void ContackSayiyiBul() {
        for (int i = 0; i < degenler.Length; i++) {
            if (degenler[i] == null) {
                Contactsayi = i;
            }
        }
    }
    // Update is called once per frame
    void Update() {

    }
    private void OnCollisionEnter2D(Collision2D col) {
        if (col.transform.GetComponent<Rigidbody2D>() != null) {//flor degil ise
            ContackSayiyiBul();
            // The hitting body is recorded before the speed test, so the blast it causes pushes it
            // too.
            degenler[Contactsayi] = col.transform;
            if (col.relativeVelocity.magnitude > 2.5f) {
                if (!GetComponent<AudioSource>().isPlaying) {
                    GetComponent<AudioSource>().Play();
                }
                transform.GetComponent<Animator>().enabled = true;
                transform.GetComponent<CircleCollider2D>().radius = 5;
                transform.GetComponent<CircleCollider2D>().isTrigger = true;
                StartCoroutine(wait());
                GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;

                for (int i = 0; i < degenler.Length; i++) {
                    if (degenler[i] != null) {
                        Vector2 carpani = degenler[i].transform.position;
                        Vector2 bata = transform.position;
                        Vector2 forceDirection = carpani - bata;
                        // Dividing the offset by its squared length gives a push of 32000 divided
                        // by the distance, pointing away from this body. A body 2 units to the
                        // right gets (16000, 0); one 4 units away gets (8000, 0).
                        Vector2 Force = (32000f * (carpani - bata) / (forceDirection.magnitude * forceDirection.magnitude));
                        degenler[i].transform.GetComponent<Rigidbody2D>().AddForce(Force);
                    }
                }

            }
        }

    }
    private void OnCollisionExit2D(Collision2D col) {
        if (col.transform.GetComponent<Rigidbody2D>() != null) {//flor degil ise
            for (int i = 0; i < degenler.Length; i++) {
                if (degenler[i] == col.transform) {
                    degenler[i] = null;
                }
            }
        }
    }

    /// <summary>
    ///     OnTriggerEnter2D is sent when another object enters a trigger collider attached to this
    ///     object (2D physics only).
    /// </summary>
    /// <param name="col">The Collider2D data associated with this collision.</param>
    void OnTriggerEnter2D(Collider2D col) {
        if (col.transform.GetComponent<Rigidbody2D>() != null) {
            Vector2 carpani = col.transform.position;
            Vector2 bata = transform.position;
            Vector2 forceDirection = carpani - bata;
            Vector2 Force = (32000f * (carpani - bata) / (forceDirection.magnitude * forceDirection.magnitude));
            col.transform.GetComponent<Rigidbody2D>().AddForce(Force);

        }
    }

    IEnumerator wait() {
        yield return new WaitForSeconds(.1f);
        Destroy(GetComponent<EdgeCollider2D>());
        yield return new WaitForSeconds(.8f);
        Destroy(gameObject);
    }
}
