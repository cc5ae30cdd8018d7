/*
 * Spins the object about z at 5*carpan degrees per second while moving it at 1600 units per second
 * toward a sibling: the parent's child 1 when WatchMu is set, otherwise child 4, where it disables
 * and hides itself within 0.5 units.
 */
using UnityEngine;

public class CoinMover : MonoBehaviour {

	float ekle;
	public float carpan;
	public bool WatchMu;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		ekle = Time.deltaTime*5*carpan;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z + ekle);
		if (WatchMu)
		{
			transform.position = Vector3.MoveTowards(transform.position,transform.parent.GetChild(1).position,Time.deltaTime*1600);
		}
		else
		{
			transform.position = Vector3.MoveTowards(transform.position,transform.parent.GetChild(4).position,Time.deltaTime*1600);
		}
		if (!WatchMu&&Vector3.Distance(transform.position,transform.parent.GetChild(4).position)<0.5f)
		{
			GetComponent<CoinMover>().enabled=false;
			gameObject.SetActive(false);
		}
		else if (WatchMu&&Vector3.Distance(transform.position,transform.parent.GetChild(1).position)<0.5f)
		{
			transform.position = transform.parent.GetChild(1).position;
			transform.eulerAngles = Vector3.zero;
		}	}
}
