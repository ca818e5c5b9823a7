/*
 * Makes a clickable object that loads the options scene when it touches an "eater" or "feuerball"
 * trigger. After a click, theme 0 pulls it toward rb2 while a magenta line is drawn to rb3. Theme
 * 1 instead sends one spawned fb at it. Click state lives in the static optionsclick, so all
 * instances share it.
 */
using UnityEngine;

public class OptionsFly : MonoBehaviour {

    private Rigidbody2D rb;
    public Rigidbody2D rb2;
    public Rigidbody2D rb3;
    /// <summary>
    /// 0 idle, 1 clicked, 2 once the fireball has been spawned.
    /// </summary>
    public static int optionsclick;
    public GameObject fb;
    private Vector3 fbstart = new Vector3(0.025f, -24.63f, -6f);

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {

        if (optionsclick >= 1)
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
            else if (ThemenChanger.th == 1 && optionsclick == 1)
            {
                optionsclick = 2;
                // vc3 receives the offset from fbstart to this object: one at (1, 2) gives (0.975,
                // 26.63, 0).
                GameObject fbInstance = Instantiate(fb, fbstart, transform.rotation) as GameObject;
                fbInstance.GetComponent<feuerball>().vc3 = new Vector3((transform.position.x - 0.025f), (transform.position.y + 24.63f), 0f);
            }
        }
        
    }

    void OnMouseDown()
    {
        optionsclick = 1;
    }


    void FixedUpdate()
    {
        // Only exactly 1 moves the body, so once Update raises the flag to 2 the velocity stays as
        // last set.
        if (optionsclick == 1)
        {
            Vector2 toMouth = new Vector2((rb2.position.x - rb.position.x), (rb2.position.y - rb.position.y));
            rb.velocity = toMouth * 3;
        }
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "eater")
        {
            // Cleared before loading because static fields survive scene changes.
            optionsclick = 0;
            Destroy(gameObject);
            Application.LoadLevel("options");
        }
        else if (c.gameObject.tag == "feuerball")
        {
            optionsclick = 0;
            Destroy(gameObject);
            Application.LoadLevel("options");
        }
    }
}
