/*
 * A clickable toggle for the saved Sound setting that shares MusikPlayer.soundan: box is shown
 * when sound is off (1), boxan when it is on (0).
 */
using UnityEngine;

public class SoundBox : MonoBehaviour
{
    public Sprite box;
    public Sprite boxan;

    public GameObject wm;
    public GameObject lm;

	void Start ()
    {
        if (MusikPlayer.soundan == 1)
        {
            GetComponent<SpriteRenderer>().sprite = box;
        }
        else if (MusikPlayer.soundan == 0)
        {
            GetComponent<SpriteRenderer>().sprite = boxan;
        }
    }
	
	void Update ()
    {
    }

    void OnMouseUpAsButton()
    {
        if (MusikPlayer.soundan == 0)
        {
            MusikPlayer.soundan = 1;
            PlayerPrefs.SetInt("Sound", 1);

            GetComponent<SpriteRenderer>().sprite = box;

            // Writing soundan directly lets MusikPlayer.Update stop or restart the music on its
            // next frame; the options scene is then reloaded.
            Application.LoadLevel("options");
        }
        else if (MusikPlayer.soundan == 1)
        {
            MusikPlayer.soundan = 0;
            PlayerPrefs.SetInt("Sound", 0);

            GetComponent<SpriteRenderer>().sprite = boxan;

            Application.LoadLevel("options");
        }
    }
}
