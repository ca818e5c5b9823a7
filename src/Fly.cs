using UnityEngine;

/// <summary>
/// Game fly: crosses the pond at speed; clicked, it is caught as the menu flies are and scores a
/// point, and one that gets past x 30 or -30 costs a life.
/// </summary>
public class Fly : MonoBehaviour {

    private Rigidbody2D rb;
    public Rigidbody2D rb2;
    /// <summary>
    /// 0 flying, 1 clicked, 2 fireball fired. Not static, since many flies live at once.
    /// </summary>
    private int flyclick;
    public GameObject fb;
    /// <summary>
    /// Positive for flyr, which flies right; negative for flyl, which flies left.
    /// </summary>
    public float speed;
    private Vector3 fbstart = new Vector3(0.025f, -24.63f, -6f);

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {

        if (flyclick >= 1)
        {
            if (ThemenChanger.th == 0)
            {
                GameObject line = new GameObject();
                line.transform.position = rb2.position;
                line.AddComponent<LineRenderer>();
                LineRenderer lr = line.GetComponent<LineRenderer>();
                lr.SetColors(Color.magenta, Color.magenta);
                lr.SetWidth(2f, 1.5f);
                lr.SetPosition(0, new Vector3(rb2.position.x, rb2.position.y, -1f));
                lr.SetPosition(1, new Vector3(rb.position.x, rb.position.y, -1f));
                Destroy(line, 0.02f);
            }
            else if (ThemenChanger.th == 1 && flyclick == 1)
            {
                flyclick = 2;
                GameObject fbInstance = Instantiate(fb, fbstart, transform.rotation) as GameObject;
                fbInstance.GetComponent<feuerball>().vc3 = new Vector3((transform.position.x - 0.025f), (transform.position.y + 24.63f), 0f);
            }
        }

        if (transform.position.x > 30 || transform.position.x < -30)
        {
            if (Spawner.l == 1)
            {
                LiveUndPunkte.live --;
            }
            Destroy(gameObject);
        }

    }

    void OnMouseDown()
    {
        flyclick = 1;
    }


    void FixedUpdate()
    {
        if (flyclick == 0)
        {
            rb.velocity = new Vector2(speed, 0);
        }
        else if (flyclick == 1)
        {
            Vector2 toMouth = new Vector2((rb2.position.x - rb.position.x), (rb2.position.y - rb.position.y));
            rb.velocity = toMouth * 3;
        }
        else
        {
            // Waits for its fireball where it is.
            rb.velocity = new Vector2(0, 0);
        }
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "eater" || c.gameObject.tag == "feuerball")
        {
            // After game over (Spawner.l 0) a caught fly no longer scores.
            if (Spawner.l == 1)
            {
                LiveUndPunkte.points ++;
            }
            Destroy(gameObject);
        }
    }

}
