/*
 * Drives the slingshot pull for one stone. A press on its collider starts aiming. Each frame while
 * held, the stone follows the pointer within 4 units of the lineBack anchor, and a launch angle, a
 * power and a row of trajectory dots are recomputed from that offset. Releasing hands the body to
 * physics with a mass picked by the stone type, updates the saved usage counters and the total,
 * and points the camera rig at the stone. When the launched body first slows down, Update removes
 * the sling parts and this component, and enables diger. Sounds play on the root object's
 * AudioSource, using clips from its SlingshotController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
public class Clickk : MonoBehaviour {
	/// <summary>
	/// True between an accepted press and its release. It gates the aiming branch of Update and the
	/// preSpeed sampling.
	/// </summary>
	bool click;
	Vector3 mousePoint;
	public LineRenderer lineBack;
	public LineRenderer lineFront;
	public float preSpeed;
	public  Vector2 dogrultu;
	float toplam;
	public Text angleText;
	public Text powerText;
	public Image aimIndicator;
	public Transform CoinsHedef;
	public Transform Kasa;
	/// <summary>
	/// Cleared at teardown, so the teardown and the band updates run only while the stone is still
	/// in the sling.
	/// </summary>
	public bool once = true;
	/// <summary>
	/// Sets the number of trajectory positions. Start replaces this default with 32 or 64, and
	/// SlingshotController.MenzilArtir adds 4 per step.
	/// </summary>
	public int menzil = 16;
	public Transform MenzilPanel;
	float menziltime;

	public float launchAngle;
	public float launchPower;
	public float velocityY;
	public float velocityX;
	public float timeFraction;
	public Transform trajectoryPoints;
	Vector3 lastPos;
	float Timme;
	/// <summary>
	/// Lets OnMouseDown accept only the first press on this stone.
	/// </summary>
	public bool birsefer = true;
	void Start () 
	{
		menzil=32;
		// The shown time grows by 0.25 per saved Menzil step. Menzil 5 gives 2.25, printed as "2"
		// + "." + (5%4)*25, which is "2.25seconds".
		menziltime = (PlayerPrefs.GetInt("Menzil")*0.25f+1);
			MenzilPanel.GetChild(0).GetComponent<Text>().text = ((int)menziltime).ToString() + "." +
			(PlayerPrefs.GetInt("Menzil")%4)*25 + "seconds";
		if (PlayerPrefs.GetInt("Range")==1)
		{
			menzil = 64;
		}
		// The indicator stays hidden until release, while diger receives it as its MovingPiece.
		aimIndicator.GetComponent<Image>().enabled=false;
		GetComponent<diger>().MovingPiece = aimIndicator.transform;
		GetComponent<LineRenderer>().enabled = false;
		lineBack.enabled = true;
		lineFront.enabled = true;
		Kasa.GetComponent<SpriteRenderer>().enabled = true;
		Kasa.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
		lineBack.SetPosition(0,lineBack.transform.position);
		lineFront.SetPosition(0,lineFront.transform.position);
		lineBack.sortingOrder=1;
		lineFront.sortingOrder=3;
		// Colliders use enlarged sizes while the stone sits in the sling. The teardown block in
		// Update restores the smaller sizes.
		if (GetComponent<CircleCollider2D>()!=null)
		{
			GetComponent<CircleCollider2D>().radius =1.3f;
		}
		if (GetComponent<BoxCollider2D>()!=null)
		{
			GetComponent<BoxCollider2D>().size = new Vector2(5.5f,5.5f);
		}
	}
	void Update () {
		// Debug keys: P pauses the editor, and Home deletes every saved PlayerPrefs key.
		if (Input.GetKeyUp(KeyCode.P))
		{
			Debug.Break();
		}
		if (Input.GetKeyUp(KeyCode.Home))
		{
			PlayerPrefs.DeleteAll();
		}
		// Keeps Kasa's parent 0.2 below the stone, turned toward the anchor within its own z
		// plane.
		Kasa.parent.position = new Vector3(transform.position.x,transform.position.y -0.2f,transform.position.z);
		Kasa.parent.LookAt( new Vector3(lineBack.transform.position.x,lineBack.transform.position.y,Kasa.parent.transform.position.z));

		if (click)
		{
			// The pull sound restarts only when nothing is playing and the pointer moved since the
			// previous frame.
			if (!transform.root.GetComponent<AudioSource>().isPlaying)
			{
				if (lastPos != mousePoint)
				{
					transform.root.GetComponent<AudioSource>().clip=transform.root.GetComponent<SlingshotController>().cekme;
					transform.root.GetComponent<AudioSource>().Play();
				}
			}
			// Angle and power use the stone position from before this frame's move. Power reaches
			// 100 at the 4-unit maximum pull.
			launchAngle = Mathf.Atan((lineBack.transform.position.y - transform.position.y) / (lineBack.transform.position.x - transform.position.x));
			launchPower = Vector2.Distance(lineBack.transform.position,transform.position)/4f*100;
			mousePoint = Camera.main.ScreenToWorldPoint(Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition);
			aimIndicator.rectTransform.position = Camera.main.WorldToScreenPoint(mousePoint);
			// Timme counts how long the pointer has stayed still. After 0.5 s the pull sound
			// pauses, and any movement resets the count.
			Timme+=Time.deltaTime;
			if (lastPos == mousePoint && Timme>0.5f)
			{
				transform.root.GetComponent<AudioSource>().Pause();
			}
			if (lastPos != mousePoint)
			{
				Timme=0;
			}
			lastPos = mousePoint;
			// Within 4 units the stone follows the pointer; beyond that it is pinned on the 4-unit
			// circle toward the pointer. Example: anchor (0,0) and pointer (8,0) give dogrultu
			// (-8,0), toplam 8 and position (4,0,0).
			if (Vector2.Distance(new Vector2(mousePoint.x,mousePoint.y),lineBack.transform.position)<4)
			{
				mousePoint.z = 0;
				transform.position = mousePoint;
			}
			else
			{
				dogrultu.x = lineBack.transform.position.x - mousePoint.x;
				dogrultu.y = lineBack.transform.position.y - mousePoint.y;
				toplam = Mathf.Sqrt(dogrultu.x * dogrultu.x + dogrultu.y * dogrultu.y);
				transform.position = new Vector3(lineBack.transform.position.x,lineBack.transform.position.y,0) - (Vector3)dogrultu/toplam*4;

			}
			dogrultu = lineBack.transform.position - transform.position;


			// Atan yields an angle between -90° and 90°, so the horizontal direction is chosen
			// below by which side of the anchor the stone is on.
			velocityY = launchPower * Mathf.Sin(launchAngle);
			
			velocityX = launchPower *  Mathf.Cos(launchAngle);

			// Only index 0 of this LineRenderer is positioned. The count sets how many
			// trajectoryPoints children are placed, so that parent needs at least menzil children.
			GetComponent<LineRenderer>().positionCount = menzil;
			for (int i = 0; i < GetComponent<LineRenderer>().positionCount; i++)
			{
				if (i==0)
				{
					GetComponent<LineRenderer>().SetPosition(i,transform.position);
				}
				else
				{
					// Dots are 1/16 time unit apart, with 4.905 = 9.81/2 as the gravity term. A
					// stone pulled right of the anchor flies left, so both velocity terms flip
					// sign. Dots shrink linearly: with 32 positions, dot 16 gets scale 0.5.
					timeFraction = i/16f;
					if (transform.position.x > lineBack.transform.position.x)
					{
						trajectoryPoints.GetChild(i).transform.position = new Vector2(transform.position.x - velocityX/4.1f * timeFraction,transform.position.y-velocityY/4.2f * timeFraction  -4.905f * timeFraction * timeFraction);
					trajectoryPoints.GetChild(i).transform.localScale = Vector3.one* (GetComponent<LineRenderer>().positionCount-i)/GetComponent<LineRenderer>().positionCount;
					}
					else
					{
						trajectoryPoints.GetChild(i).transform.position = new Vector2(transform.position.x + velocityX/4.1f * timeFraction,transform.position.y+velocityY/4.2f * timeFraction  -4.905f * timeFraction * timeFraction);
						trajectoryPoints.GetChild(i).transform.localScale = Vector3.one* (GetComponent<LineRenderer>().positionCount-i)/GetComponent<LineRenderer>().positionCount;
					}
					
				}

				}
			// 57 approximates degrees per radian, and both labels truncate toward zero.
			angleText.text = ((int)(Mathf.Atan((lineBack.transform.position.y - transform.position.y) / (lineBack.transform.position.x - transform.position.x))*57)).ToString();
			powerText.text = ((int)(Vector2.Distance(lineBack.transform.position,transform.position)/4f*100)).ToString();
		}
		else
		{

			// When not aiming, the indicator slides toward CoinsHedef at up to 1000 units per
			// second.
			aimIndicator.transform.position = Vector3.MoveTowards(aimIndicator.transform.position,CoinsHedef.position,1000f*Time.deltaTime);
		}
		// preSpeed holds the previous frame's squared speed, sampled at the end of Update. After
		// release, this therefore fires on the first frame the body slows. Destroy takes effect
		// after the frame, so the rest of Update still runs once, and clearing once skips the band
		// update.
		if (GetComponent<Rigidbody2D>().bodyType!=RigidbodyType2D.Kinematic)
		{
			if (GetComponent<Rigidbody2D>().velocity.sqrMagnitude<preSpeed&&once)
			{
				Destroy(GetComponent<SpringJoint2D>());
				Destroy(GetComponent<LineRenderer>());
				lineBack.GetComponent<LineRenderer>().enabled=false;
				lineFront.GetComponent<LineRenderer>().enabled=false;
				Kasa.GetComponent<SpriteRenderer>().enabled=false;
				Kasa.GetChild(0).GetComponent<SpriteRenderer>().enabled=false;
				Destroy(GetComponent<Clickk>());
				once=false;
				GetComponent<diger>().enabled=true;
				if (GetComponent<CircleCollider2D>()!=null)
				{
					GetComponent<CircleCollider2D>().radius =0.47f;
				}
				if (GetComponent<BoxCollider2D>()!=null)
				{
					GetComponent<BoxCollider2D>().size = new Vector2(4.77f,2.335f);
				}
			}
		}
		if (click==false)
		{
				preSpeed = GetComponent<Rigidbody2D>().velocity.sqrMagnitude;
		}
		if (once)
		{
		// Band endpoints sit half a unit past the stone's centre toward the anchor, using the unit
		// vector dogrultu/toplam.
		dogrultu = lineBack.transform.position - transform.position;
		toplam = Mathf.Sqrt(dogrultu.x * dogrultu.x + dogrultu.y * dogrultu.y);
		lineBack.SetPosition(1,transform.position + new Vector3(dogrultu.x/toplam/2,dogrultu.y/toplam/2,0));
		lineFront.SetPosition(1,transform.position + new Vector3(dogrultu.x/toplam/2,dogrultu.y/toplam/2,0));
		}
	}
	void OnMouseDown()
	{
		// Only the first press counts. It starts aiming, then disables and greys the two stone
		// buttons and the range panel.
		if (birsefer)
		{
			click = true;
			Normal.enabled=false;
			Yapiskan.enabled=false;
			MenzilPanel.GetComponent<Button>().enabled=false;
			MenzilPanel.GetComponent<Image>().color=Color.grey;
			Normal.GetComponent<Image>().color=Color.grey;
			Yapiskan.GetComponent<Image>().color=Color.grey;
			birsefer=false;

		}
	}
	public Button Yapiskan;
	public Button Normal;
	public Transform cameraRig;
	void OnMouseUp()
	{
		// Ignores releases without an accepted press.
		if (!click)
		{
			return;
		}
		aimIndicator.GetComponent<Image>().enabled=true;
		click = false;
		GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
		GetComponent<Rigidbody2D>().drag=0;
		// Mass is 1 for yapiskanTas and 5 for normalTas. If neither flag is set, the existing mass
		// stays.
		if (GetComponent<diger>().yapiskanTas)
		{
		GetComponent<Rigidbody2D>().mass = 1;
		}
		else if (GetComponent<diger>().normalTas)
		{
		GetComponent<Rigidbody2D>().mass = 5;
		}
		GetComponent<Rigidbody2D>().angularDrag = 1;
		// positionCount still holds menzil from the last aiming frame, so this hides the dots that
		// were placed.
		for (int index = 0; index < GetComponent<LineRenderer>().positionCount; index++)
		{
			trajectoryPoints.GetChild(index).transform.localScale = Vector3.zero;
		}
		if (GetComponent<diger>().yapiskanTas)
		{
			// The saved count for each stone type grows by one per shot and is shown as "x N".
			PlayerPrefs.SetInt("Yapiskan",PlayerPrefs.GetInt("Yapiskan")+1);
			Yapiskan.transform.GetChild(2).GetComponent<Text>().text = "x "+PlayerPrefs.GetInt("Yapiskan");
		}
		if (GetComponent<diger>().normalTas)
		{
			PlayerPrefs.SetInt("Normal",PlayerPrefs.GetInt("Normal")+1);
			Normal.transform.GetChild(2).GetComponent<Text>().text = "x "+PlayerPrefs.GetInt("Normal");
		}
		cameraRig.GetComponent<cameraKaydir>().targetFollow=true;
		cameraRig.GetComponent<cameraKaydir>().Target=transform;
		transform.root.GetComponent<AudioSource>().Stop();
		transform.root.GetComponent<AudioSource>().clip=transform.root.GetComponent<SlingshotController>().birakma;
			transform.root.GetComponent<AudioSource>().Play();
		// The total is 350 per Yapiskan shot and 100 per Normal shot: 2 and 3 shots give 700 + 300
		// = 1000.
		Toplam = PlayerPrefs.GetInt("Yapiskan")*350 + PlayerPrefs.GetInt("Normal")*100;
		ToplamPara.text = Toplam.ToString();
	}
	int Toplam;
	public Text ToplamPara;
}
