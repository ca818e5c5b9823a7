/*
 * Holds the chosen theme in the static th and, on Start, dresses the scene for it. For theme 0 it
 * sets the f-prefixed sprites and places fd, s and fm. For theme 1 it sets the d-prefixed sprites,
 * moves fd and s to other spots, and puts fm at (100, 100, 100). Other scripts such as MusikPlayer
 * and TeichAnimation read th directly.
 */
using UnityEngine;

public class ThemenChanger : MonoBehaviour
{
    /// <summary>
    /// The static is set once when the type is initialized, not per scene, so a later change to the
    /// saved Thema value reaches th only if something assigns it.
    /// </summary>
    public static int th = PlayerPrefs.GetInt("Thema");
    public static int dragon = PlayerPrefs.GetInt("Dragon");


    public GameObject fd;
    public Sprite ffd;
    public Sprite dfd;

    public GameObject fm;

    public GameObject t;
    public Sprite ft;
    public Sprite dt;

    public GameObject w1;
    public Sprite fw1;
    public Sprite dw1;

    public GameObject w2;
    public Sprite fw2;
    public Sprite dw2;

    public GameObject s;
    public Sprite fs;
    public Sprite ds;

    public GameObject h;
    public Sprite fh;
    public Sprite dh;

    public GameObject wm;
    public GameObject lm;

	void Start ()
    {
        if (th == 0)
        {

            fd.GetComponent<SpriteRenderer>().sprite = ffd;
            fd.GetComponent<Transform>().position = new Vector3 (0, -29.01f, 0);

            h.GetComponent<SpriteRenderer>().sprite = fh;
            s.GetComponent<SpriteRenderer>().sprite = fs;
            s.GetComponent<Transform>().position = new Vector3(0.13f, -40.1f, 97);
            w1.GetComponent<SpriteRenderer>().sprite = fw1;
            w2.GetComponent<SpriteRenderer>().sprite = fw2;
            t.GetComponent<SpriteRenderer>().sprite = ft;

            fm.GetComponent<Transform>().localPosition = new Vector3(0.182f, 4.246f, -5f);
        }
        else if(th == 1)
        {
          
            fd.GetComponent<SpriteRenderer>().sprite = dfd;
            fd.GetComponent<Transform>().position = new Vector3(0, -24.77f, 0);

            h.GetComponent<SpriteRenderer>().sprite = dh;
            s.GetComponent<SpriteRenderer>().sprite = ds;
            s.GetComponent<Transform>().position = new Vector3(-3.5f, -40.1f, 97);
            w1.GetComponent<SpriteRenderer>().sprite = dw1;
            w2.GetComponent<SpriteRenderer>().sprite = dw2;
            t.GetComponent<SpriteRenderer>().sprite = dt;

            fm.GetComponent<Transform>().localPosition = new Vector3(100, 100, 100);
        }
	}
       
       void Update ()
    {
	
	}
}
