/*
 * Turns a clickable object into a button that loads the menu scene once it reaches rb2 or a
 * fireball. A click sets a static flag. With theme 0, FixedUpdate pulls the body toward rb2 while
 * Update draws a magenta line from rb2 to rb3. With theme 1, Update spawns one fb instance aimed
 * at this object. Touching an "eater" or "feuerball" trigger clears the flag and loads the scene.
 */
using UnityEngine;

public class MenuFly : MonoBehaviour {

    private Rigidbody2D rb;
    public Rigidbody2D rb2;
    public Rigidbody2D rb3;
    /// <summary>
    /// Shared by every MenuFly instance: 0 idle, 1 clicked, 2 after the fireball spawn.
    /// </summary>
    public static int menuclick;
    public GameObject fb;
    private Vector3 fbstart = new Vector3(0.025f, -24.63f, -6f);

    void Start () {
        rb = GetComponent<Rigidbody2D>();
    }
       
    void Update () {

        if (menuclick >= 1)
        {
            if (ThemenChanger.th == 0)
            {
                // A fresh line object is made each frame and destroyed after 0.02 s, so the line
                // seems to track both bodies.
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
            else if (ThemenChanger.th == 1 && menuclick == 1)
            {
                // Raising the flag to 2 allows one spawn per click and also stops the pull in
                // FixedUpdate.
                menuclick = 2;
                GameObject fbInstance = Instantiate(fb, fbstart, transform.rotation) as GameObject;
                // Offset from the spawn point fbstart to this button: a button at (0, 0) gives
                // (-0.025, 24.63, 0).
                fbInstance.GetComponent<feuerball>().vc3 = new Vector3((transform.position.x - 0.025f), (transform.position.y + 24.63f), 0f);
            }
        }
        
    }

    void OnMouseDown()
    {
        menuclick = 1;
    }


    void FixedUpdate()
    {
        if (menuclick == 1)
        {
            Vector2 toMouth = new Vector2((rb2.position.x - rb.position.x), (rb2.position.y - rb.position.y));
            // Speed grows with distance: 2 units from rb2 gives 6 units/s, easing off as the body
            // closes in.
            rb.velocity = toMouth * 3;
        }
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "eater")
        {
            // The static flag outlives the scene load, so it is cleared first.
            menuclick = 0;
            Destroy(gameObject);
            Application.LoadLevel("menu");
        }
        else if (c.gameObject.tag == "feuerball")
        {
            menuclick = 0;
            Destroy(gameObject);
            Application.LoadLevel("menu");
        }
    }


}
