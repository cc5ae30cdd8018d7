/*
 * Drives one launched piece in a physics stacking level, in one of two modes: sticky pieces glue
 * to whatever they hit with FixedJoint2D, and normal pieces only touch. Both modes keep a ten-slot
 * contact list, baglantilar, and mark themselves correct with a dogru component, shown as a green
 * sprite, or incorrect, shown as red. While the piece flies, Update moves the MovingPiece marker
 * toward CoinsHedef. The first landing (a settled normal piece, or a sticky piece's first hit
 * while still under its spawn parent) re-enables the buttons and either activates the next piece
 * in the spawn parent or takes a screenshot and starts the Faild coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class diger : MonoBehaviour
{
    /// <summary>
    /// Target that the MovingPiece marker chases each frame while the piece is in flight.
    /// </summary>
    public Transform CoinsHedef;
    public Transform MovingPiece;
    public Transform FinishPanel;
    public Text FinishText;
    public Transform MenzilPanel;
    /// <summary>
    /// Scratch array reused by the collision handlers to hold whichever object's joints are being
    /// scanned.
    /// </summary>
    public FixedJoint2D[] joints;
    public int sayi;
    public bool yapiskanTas;
    public bool normalTas;
    public Button Yapiskan;
    public Button Normal;
    /// <summary>
    /// Objects this piece touches or is glued to; Contactsayi picks which slot the next one is
    /// written into.
    /// </summary>
    public Transform[] baglantilar;
    public int Contactsayi;
    public Transform levels;
    public Transform Sky;
    public Transform Next;
    public Transform mainMenu;
    /// <summary>
    /// Guards the landing block in Update so that it runs only once.
    /// </summary>
    public bool once = true;
    void Start()
    {
        // Start replaces any Inspector value, so the contact list always has exactly ten empty
        // slots.
        baglantilar = new Transform[10];
        MovingPiece.GetComponent<Image>().enabled = true;
    }
    void Update()
    {
        // A sticky piece gets its first FixedJoint2D on impact, so the marker stops following it
        // from then on; a normal piece's marker follows until Update disables this component.
        if (GetComponent<FixedJoint2D>() == null && yapiskanTas == true)
        {
            MovingPiece.transform.position = Vector3.MoveTowards(MovingPiece.transform.position, CoinsHedef.position, 1000f * Time.deltaTime);//Eğer FixedJoint2D Componenti yoksa diğer eşyalara yapışan eşyalar için
        }
        else if (normalTas == true)
        {
            MovingPiece.transform.position = Vector3.MoveTowards(MovingPiece.transform.position, CoinsHedef.position, 1000f * Time.deltaTime);//Diğer eşyalara yapışmayan eşyalar için
        }
        // A sqrMagnitude below 0.1 means a speed under about 0.316 units per second, which is
        // treated as settled.
        if (GetComponent<Rigidbody2D>().velocity.sqrMagnitude < 0.1f && normalTas == true && once == true)
        {
            Normal.enabled = true;
            Yapiskan.enabled = true;
            Normal.GetComponent<Image>().color = Color.white;
            Yapiskan.GetComponent<Image>().color = Color.white;
            // More than one child means other pieces are still waiting in the spawn parent; the
            // child at the controller's ShotCount index is activated next.
            if (transform.parent.childCount > 1)
            {//Eğer nesne hala spawnlardan çıkıyorsa spawndaki diğer nesneyi aç.

                transform.parent.GetChild(transform.parent.GetComponent<SlingshotController>().ShotCount).gameObject.SetActive(true);
            }
            else
            {//Eğer başarısız olmuşsa faild yaz
                // Faild reads Test.raw five seconds later to build the finish sprite, so these
                // calls start first.
                levels.GetComponent<Test>().ShareScreenshot("screenshot.png");
                levels.GetComponent<Test>().Screenshot();
                StartCoroutine(Faild());
               
            }

            // The reparenting comes after the spawn-parent checks above, which read
            // transform.parent before it changes.
            transform.parent = levels.GetChild(levels.GetComponent<mission1>().NextMission).GetChild(0).GetChild(0).transform;
            MenzilPanel.GetComponent<Button>().enabled = true;
            MenzilPanel.GetComponent<Image>().color = Color.white;
            // Disabling the component stops Update entirely; once only protects against a repeat
            // within the current frame.
            GetComponent<diger>().enabled = false;
            once = false;
            Sky.GetComponent<cameraKaydir>().targetFollow = false;
            MovingPiece.GetComponent<Image>().enabled = false;
        }
    }
    /// <summary>
    /// The loop never breaks, so Contactsayi ends on the last empty slot, not the first: with slots
    /// 0 and 1 filled, it ends at 9. If no slot is empty, Contactsayi keeps its previous value.
    /// </summary>
    public void ContackSayiyiBul()
    {
        for (int i = 0; i < baglantilar.Length; i++)
        {
            if (baglantilar[i] == null)//Eğer diğer eşyaya yapışmıyorsa contack sayısını eşitler
            {
                Contactsayi = i;
            }
        }
    }
    /// <summary>
    /// Waits five seconds, then does nothing if FinishPanel is already showing; otherwise it shows
    /// a failure screen, raises the stored nextMission by one and swaps the Next button for the
    /// main menu.
    /// </summary>
    IEnumerator Faild()
    {
        yield return new WaitForSeconds(5f);
        if (FinishPanel.gameObject.activeSelf == false)
        {
            FinishText.text = "Faild";
            PlayerPrefs.SetInt("nextMission", (PlayerPrefs.GetInt("nextMission") + 1));
            Next.gameObject.SetActive(false);
            mainMenu.gameObject.SetActive(true);
            // The rect spans the full screen size, so raw has to be at least that large for
            // Sprite.Create to accept it.
            FinishPanel.GetChild(3).GetComponent<Image>().sprite = Sprite.Create(levels.GetComponent<Test>().raw, new Rect(0, 0, Screen.width, Screen.height), new Vector2(1, 1));
            FinishPanel.gameObject.SetActive(true);
        }

    }
    //Çarpıştığında
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (yapiskanTas == true)
        {
            // The flight marker is hidden on any sticky hit, including later hits after the first.
            MovingPiece.GetComponent<Image>().enabled = false;
            if (GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().enabled = true;
                MenzilPanel.GetComponent<Button>().enabled = true;
                MenzilPanel.GetComponent<Image>().color = Color.white;
            }
            // This is the same last-empty-slot search as ContackSayiyiBul, run on this piece's own
            // list.
            for (int i = 0; i < baglantilar.Length; i++)
            {
                if (baglantilar[i] == null)//Eğer diğer eşyaya yapışmıyorsa contack sayısını eşitler
                {
                    Contactsayi = i;
                }
            }
            if (GetComponent<FixedJoint2D>() == null)//Eğer setFixedJoint2D yoksa bi tane ekle
            {
                // Only the first hit while the piece still sits under its spawn parent runs this
                // block; the piece is then detached and later reparented to whatever it hit.
                if (transform.parent.GetComponent<SlingshotController>() != null)
                {
                    if (transform.parent.childCount > 1)
                    {//Eğer hala spawnlardan nesne çıkıyorsa spawndaki diğer nesneyi aç.
                        transform.parent.GetChild(transform.parent.GetComponent<SlingshotController>().ShotCount).gameObject.SetActive(true);
                    }
                    else
                    {//Eğer basarısız olmuşsa faild yaz
                        levels.GetComponent<Test>().ShareScreenshot("screenshot.png");
                        levels.GetComponent<Test>().Screenshot();
                        StartCoroutine(Faild());
                      
                    }
                    transform.parent = null;
                    Normal.enabled = true;
                    Yapiskan.enabled = true;
                    Normal.GetComponent<Image>().color = Color.white;
                    Yapiskan.GetComponent<Image>().color = Color.white;
                    Sky.GetComponent<cameraKaydir>().targetFollow = false;
                }
           
                // The joint is added before the Rigidbody2D check, so hitting a body without one
                // leaves a joint with no connectedBody and nothing recorded in baglantilar.
                gameObject.AddComponent<FixedJoint2D>();
                if (col.transform.GetComponent<Rigidbody2D>() != null)//Üzerine çarptığı nesnenin Rigidbodysi varsa 
                {

                    GetComponent<FixedJoint2D>().connectedBody = col.transform.GetComponent<Rigidbody2D>();//Fixed joint2D nin connect body sini çarptığı nesnenin rigidBodysi yap.
                    // Links are recorded both ways: the other sticky piece finds its own last
                    // empty slot and stores this piece there.
                    if (col.transform.GetComponent<diger>() != null)//Eğer çarpılan nesne diğer yapışırılan nesnelerden ise(Sadece yapışan eşyalardan) 
                    {
                        col.transform.GetComponent<diger>().ContackSayiyiBul();//Contcknofuna karşılık gelen baglantılar arrayin indexinin içine bu nesneyi al
                        col.transform.GetComponent<diger>().baglantilar[col.transform.GetComponent<diger>().Contactsayi] = transform;

                    }
                    // This uses the slot that was found on this piece's list above.
                    baglantilar[Contactsayi] = col.transform;//Contcknofuna karşılık gelen baglantılar arrayin indexinin içine çarpılan nesneyi al.
                }

                // Parenting to the hit object makes this piece follow it in the hierarchy as well
                // as through the joint.
                transform.parent = col.transform;
            }
            else//Eğer setFixedJointt2D componenti varsa
            {
                bool otherBody = true;


                joints = GetComponents<FixedJoint2D>();
                for (int i = 0; i < joints.Length; i++)
                {
                    // A body that an existing joint already targets gets no second joint.
                    if (joints[i].connectedBody == col.transform.GetComponent<Rigidbody2D>())
                    {
                        otherBody = false;
                    }
                }
                // Every distinct body hit after the first one gets its own extra FixedJoint2D and
                // its own pair of list entries.
                if (otherBody == true)
                {
                    FixedJoint2D fj = gameObject.AddComponent<FixedJoint2D>();
                    fj.connectedBody = col.transform.GetComponent<Rigidbody2D>();
                    if (col.transform.GetComponent<diger>() != null)
                    {
                        col.transform.GetComponent<diger>().ContackSayiyiBul();
                        col.transform.GetComponent<diger>().baglantilar[col.transform.GetComponent<diger>().Contactsayi] = transform;
                    }
                    baglantilar[Contactsayi] = col.transform;
                }

            }
            // Touching a correct piece makes this piece correct too, so it can pass the mark to
            // the pieces that hit it later.
            if (col.transform.GetComponent<dogru>() != null && col.transform.GetComponent<dogru>().Evet == true)//Çarpıştığın nesne tamam değişkeni true ise bu nesneyi yeşil renk yap.
            {
                GetComponent<SpriteRenderer>().color = Color.green;
                if (GetComponent<dogru>() == null)
                {
                    gameObject.AddComponent<dogru>();
                }
                Normal.enabled = true;
                Yapiskan.enabled = true;
                Normal.GetComponent<Image>().color = Color.white;
                Yapiskan.GetComponent<Image>().color = Color.white;

            }
            else if (GetComponent<dogru>() == null)//Çarpıştığın nesne tamam değişkeni true değilse bu nesneyi kırmızı yap.
            {
                GetComponent<SpriteRenderer>().color = Color.red;
                Normal.enabled = true;
                Yapiskan.enabled = true;
                Normal.GetComponent<Image>().color = Color.white;
                Yapiskan.GetComponent<Image>().color = Color.white;

            }
            // Normal is a Button field here, and Unity's implicit bool makes it true when that
            // reference is assigned; a correct sticky piece then marks the piece it hit as
            // correct.
            if (col.transform.GetComponent<diger>() != null && col.transform.GetComponent<diger>().Normal && GetComponent<dogru>() != null)
            {
                if (col.transform.GetComponent<dogru>() == null)
                {
                    col.gameObject.AddComponent<dogru>();
                }
                col.transform.GetComponent<SpriteRenderer>().color = Color.green;
            }
        }
        if (normalTas == true)//Fixedjoint2D yerine bu sadece direk çarpışır burada tek yapılan rengi kontrol etmek
        {
            GetComponent<AudioSource>().enabled = true;
            bool notListed = false;
            // If the hit object is already listed, the method returns at once, so repeated
            // contacts leave the color unchanged.
            for (int i = 0; i < baglantilar.Length; i++)
            {
                if (baglantilar[i] == col.transform)
                {
                    return;

                }

                // notListed becomes true on the final pass, which is only reached when no early
                // return happened.
                if (i == baglantilar.Length - 1)
                {
                    notListed = true;
                }

                if (baglantilar[i] == null)
                {
                    Contactsayi = i;
                }
            }
            if (notListed)
            {
                // When no slot is empty, Contactsayi keeps its old value and that slot is
                // overwritten.
                baglantilar[Contactsayi] = col.transform;

            }
            // The color is recomputed from the whole list: green if any listed contact carries
            // dogru, red otherwise.
            bool touchesCorrect = false;
            for (int i = 0; i < baglantilar.Length; i++)
            {
                if (baglantilar[i] != null && baglantilar[i].transform.GetComponent<dogru>() != null)
                {
                    touchesCorrect = true;
                }
            }
            if (touchesCorrect == true)
            {

                if (GetComponent<dogru>() == null)
                {
                    gameObject.AddComponent<dogru>();
                }
                transform.GetComponent<SpriteRenderer>().color = Color.green;
         

            }
            else
            {
                if (GetComponent<dogru>() != null)
                {
                    // Destroy takes effect at the end of the frame, so a GetComponent<dogru> call
                    // later in the same frame still finds the marker.
                    Destroy(GetComponent<dogru>());
                }
                transform.GetComponent<SpriteRenderer>().color = Color.red;
          

            }
        }
    }
    //Collision bitince
    private void OnCollisionExit2D(Collision2D col)
    {
        if (normalTas == true)
        {
            // A separated object stays listed if it holds a FixedJoint2D connected to this body,
            // so sticky pieces glued to this one still count as contacts.
            for (int i = 0; i < baglantilar.Length; i++)
            {
                if (baglantilar[i] == col.transform)
                {
                    joints = col.transform.GetComponents<FixedJoint2D>();
                    bool stillJoined = false;
                    for (int j = 0; j < joints.Length; j++)
                    {
                        if (joints[j].connectedBody == transform.GetComponent<Rigidbody2D>())
                        {
                            stillJoined = true;
                        }
                    }
                    if (stillJoined == false)
                    {
                        baglantilar[i] = null;
                    }
                }
            }
            // This is the same recolor rule used on collision enter, so losing the last correct
            // neighbor turns the piece red and removes its dogru.
            bool touchesCorrect = false;
            for (int i = 0; i < baglantilar.Length; i++)
            {
                if (baglantilar[i] != null && baglantilar[i].transform.GetComponent<dogru>() != null)
                {

                    touchesCorrect = true;
                }
            }


            if (touchesCorrect == true)
            {

                if (GetComponent<dogru>() == null)
                {
                    gameObject.AddComponent<dogru>();
                }
                transform.GetComponent<SpriteRenderer>().color = Color.green;
            }
            else
            {
                if (GetComponent<dogru>() != null)
                {
                    Destroy(GetComponent<dogru>());
                }
                transform.GetComponent<SpriteRenderer>().color = Color.red;
            }
        }

    }
    private void OnCollisionStay2D(Collision2D col)
    {

    }
    /// <summary>
    /// After one second, sets a breakForce of 1000 on the first FixedJoint2D found, so a stronger
    /// pull breaks that joint.
    /// </summary>
    IEnumerator waitt()
    {
        yield return new WaitForSeconds(1f);
        GetComponent<FixedJoint2D>().breakForce = 1000f;
    }
}
