/*
 * Makes a clickable object that starts a new game. A click sets the static playclick. The body is
 * then pulled toward rb2 with a magenta line to rb3 under theme 0, or one fb is spawned toward it
 * under theme 1. On touching an "eater" or "feuerball" trigger it clears the flag and resets the
 * score and spawner statics. It then loads the play scene.
 */
using UnityEngine;

public class PlayFly : MonoBehaviour {

    private Rigidbody2D rb;
    public Rigidbody2D rb2;
    public Rigidbody2D rb3;
    /// <summary>
    /// One value for all instances: 0 idle, 1 clicked, 2 after the fireball spawn.
    /// </summary>
    public static int playclick;
    public GameObject fb;
    private Vector3 fbstart = new Vector3(0.025f, -24.63f, -6f);

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {

        if (playclick >= 1)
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
                lr.SetPosition(1, new Vector3(rb3.position.x, rb3.position.y, -1f));
                Destroy(line, 0.02f);
            }
            else if (ThemenChanger.th == 1 && playclick == 1)
            {
                // Set before spawning so later frames skip this branch and FixedUpdate stops
                // steering.
                playclick = 2;
                GameObject fbInstance = Instantiate(fb, fbstart, transform.rotation) as GameObject;
                fbInstance.GetComponent<feuerball>().vc3 = new Vector3((transform.position.x - 0.025f), (transform.position.y + 24.63f), 0f);
            }
        }
        
    }

    void OnMouseDown()
    {
        playclick = 1;
    }


    void FixedUpdate()
    {
        if (playclick == 1)
        {
            // Velocity is three times the gap: rb at (0, 0) and rb2 at (1, 2) give (3, 6).
            Vector2 toMouth = new Vector2((rb2.position.x - rb.position.x), (rb2.position.y - rb.position.y));
            rb.velocity = toMouth * 3;
        }
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "eater")
        {
            playclick = 0;
            Destroy(gameObject);
            // Points return to 0 and live to 3, and Spawner's t, st and l to 0, 0 and 1. The scene
            // load alone would leave these statics unchanged.
            LiveUndPunkte.points = 0;
            LiveUndPunkte.live = 3;
            Spawner.t = 0;
            Spawner.st = 0;
            Spawner.l = 1;
            Application.LoadLevel("play");
        }
        else if (c.gameObject.tag == "feuerball")
        {
            // Same reset as the eater case, so either tag restarts play.
            playclick = 0;
            Destroy(gameObject);
            LiveUndPunkte.points = 0;
            LiveUndPunkte.live = 3;
            Spawner.t = 0;
            Spawner.st = 0;
            Spawner.l = 1;
            Application.LoadLevel("play");
        }
    }

}
