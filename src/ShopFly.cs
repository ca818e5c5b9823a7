/*
 * Makes a clickable object that loads the shop scene after a click. Theme 0 steers it into rb2
 * while a magenta line to rb3 is redrawn each frame. Theme 1 launches one fb at it from a fixed
 * start point. The static shopclick carries the state and is zeroed on the "eater" or "feuerball"
 * trigger before the scene loads.
 */
using UnityEngine;

public class ShopFly : MonoBehaviour {

    private Rigidbody2D rb;
    public Rigidbody2D rb2;
    public Rigidbody2D rb3;
    /// <summary>
    /// 0 idle, 1 clicked, 2 after the fireball has been spawned.
    /// </summary>
    public static int shopclick;
    public GameObject fb;
    private Vector3 fbstart = new Vector3(0.025f, -24.63f, -6f);

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {

        if (shopclick >= 1)
        {
            if (ThemenChanger.th == 0)
            {
                // Rebuilt each frame and destroyed after 0.02 s, so no line object lingers.
                GameObject line = new GameObject();
                line.transform.position = rb2.position;
                line.AddComponent<LineRenderer>();
                LineRenderer lr = line.GetComponent<LineRenderer>();
                lr.SetColors(Color.magenta, Color.magenta);
                lr.SetWidth(2f, 1.5f);
                lr.SetPosition(0, new Vector3(rb2.position.x, rb2.position.y, -1f));
                lr.SetPosition(1, new Vector3(rb3.position.x, rb3.position.y, -1f));
                Destroy(line, 0.02f);
            }
            else if (ThemenChanger.th == 1 && shopclick == 1)
            {
                shopclick = 2;
                GameObject fbInstance = Instantiate(fb, fbstart, transform.rotation) as GameObject;
                fbInstance.GetComponent<feuerball>().vc3 = new Vector3((transform.position.x - 0.025f), (transform.position.y + 24.63f), 0f);
            }
        }
        
    }

    void OnMouseDown()
    {
        shopclick = 1;
    }


    void FixedUpdate()
    {
        if (shopclick == 1)
        {
            // Gap times three: 4 units from rb2 gives 12 units/s.
            Vector2 toMouth = new Vector2((rb2.position.x - rb.position.x), (rb2.position.y - rb.position.y));
            rb.velocity = toMouth * 3;
        }
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "eater")
        {
            // Static, so it must be cleared before the scene changes.
            shopclick = 0;
            Destroy(gameObject);
            Application.LoadLevel("shop");
        }
        else if (c.gameObject.tag == "feuerball")
        {
            shopclick = 0;
            Destroy(gameObject);
            Application.LoadLevel("shop");
        }
    }
}
