/*
 * Moves the main camera over a bounded level. Dragging on this object pans, a two-finger pinch
 * zooms between orthographic sizes 9 and 15, and targetFollow chases Target at size 15, then eases
 * back to the panned position and the earlier zoom. Each frame, camera children 0 and 1 stay at
 * their starting screen points and child 2 scales with the zoom. Start also resets the Yapiskan
 * and Normal counters and picks a random background sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class cameraKaydir : MonoBehaviour
{
    public bool basildimi;
    public Vector3 FirstmousePoint;
    public float PanOffsetX, PanOffsetY;
    public Vector3[] cameraOncePos = new Vector3[3];
    public float camPosX, camPosY;
    private float mesafe;
    public Text Mesafe;
    public Text MesafeFark;
    public Transform Target;
    public bool targetFollow;
    public float oncekiOrtho;
    public float ChildScaleX, ChildScaleY;
    public Sprite[] Arkalar;
    private void Start()
    {
        // Stored as screen points so that Update can map them back to world space and keep the two
        // children fixed on screen as the camera moves or zooms.
        cameraOncePos[0]=Camera.main.WorldToScreenPoint( Camera.main.transform.GetChild(0).position);
        cameraOncePos[1]=Camera.main.WorldToScreenPoint(Camera.main.transform.GetChild(1).position);
        ChildScaleX = Camera.main.transform.GetChild(2).localScale.x;
        ChildScaleY = Camera.main.transform.GetChild(2).localScale.y;
        oncekiOrtho = Camera.main.orthographicSize;
        // Clamping keeps the view inside x -27..27 and y -7.6..22. At size 10 on 1920x1080 the
        // half-width is about 17.78, so x is held to about -9.22..9.22 and y to 2.4..12.
        Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, new Vector3(Mathf.Clamp(camPosX + PanOffsetX, -27f + Camera.main.orthographicSize * Screen.width / Screen.height, 27f - Camera.main.orthographicSize * Screen.width / Screen.height), Mathf.Clamp(camPosY + PanOffsetY, -7.6f + Camera.main.orthographicSize , -Camera.main.orthographicSize + 22f), -10), Time.deltaTime * 20);
        PlayerPrefs.SetInt("Yapiskan", 0);
        PlayerPrefs.SetInt("Normal", 0);
        camPosX = Camera.main.transform.position.x;
        camPosY = Camera.main.transform.position.y;
        GetComponent<SpriteRenderer>().sprite = Arkalar[Random.Range(0, Arkalar.Length)];
    }
    private void Update()
    {
        // At size 10 the scale equals the starting scale, and it grows linearly from there,
        // reaching 1.5 times at size 15.
        Camera.main.transform.GetChild(2).localScale = new Vector3(Camera.main.orthographicSize / 10f * ChildScaleX, Camera.main.orthographicSize / 10f * ChildScaleY, 1);
        Camera.main.transform.GetChild(0).position = Camera.main.ScreenToWorldPoint(cameraOncePos[0]); 
        Camera.main.transform.GetChild(1).position = Camera.main.ScreenToWorldPoint(cameraOncePos[1]);

        if (basildimi)
        {
            // Dragging across a full screen width pans 45 world units, with the sign reversed. A
            // 480 px drag to the right on a 1920 px screen gives -11.25, so the camera moves left.
            PanOffsetX = FirstmousePoint.x - Input.mousePosition.x;
            PanOffsetX = PanOffsetX / Screen.width * 45;
            PanOffsetY = FirstmousePoint.y - Input.mousePosition.y;
            PanOffsetY = PanOffsetY / Screen.height * 45;
            if (Input.touchCount == 2)
            {
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

                // This is positive when the fingers move together, so pinching in enlarges the
                // size and zooms out, at 0.1 units per pixel.
                float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

                Camera.main.orthographicSize += deltaMagnitudeDiff * 0.1f;
                Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, 9, 15);
                oncekiOrtho = Camera.main.orthographicSize;

            }
        }
        if (targetFollow)
        {
            // once saves the zoom on the first following frame so it can be restored when
            // following stops.
            if (once)
            {
                oncekiOrtho = Camera.main.orthographicSize;
                once = false;
            }
            Camera.main.orthographicSize = Mathf.MoveTowards(Camera.main.orthographicSize, 15, Time.deltaTime * 10);
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, new Vector3(Mathf.Clamp(Target.transform.position.x, -27f + Camera.main.orthographicSize * Screen.width / Screen.height, 27f - Camera.main.orthographicSize * Screen.width / Screen.height), Mathf.Clamp(Target.transform.position.y , -7.6f + Camera.main.orthographicSize, -Camera.main.orthographicSize + 22f), -10), Time.deltaTime * 20);
        }
        else
        {
            once = true;
            Camera.main.orthographicSize = Mathf.MoveTowards(Camera.main.orthographicSize, oncekiOrtho, Time.deltaTime * 10);
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, new Vector3(Mathf.Clamp(camPosX + PanOffsetX, -27f +  Camera.main.orthographicSize * Screen.width / Screen.height, 27f - Camera.main.orthographicSize * Screen.width / Screen.height), Mathf.Clamp(camPosY + PanOffsetY, -7.6f + Camera.main.orthographicSize, -Camera.main.orthographicSize + 22f), -10), Time.deltaTime * 20);
        }
    }

    private bool once=true;
    private void OnMouseDown()
    {
        basildimi = true;
        // Pan offsets are measured from this press and added to the camera position captured here,
        // so a new drag continues from where the last one left the camera.
        FirstmousePoint = Input.mousePosition;
        camPosX = Camera.main.transform.position.x;
        camPosY = Camera.main.transform.position.y;
    }

    private void OnMouseUp()
    {
        basildimi = false;
    }
}
