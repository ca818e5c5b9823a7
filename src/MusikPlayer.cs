/*
 * Keeps two music objects alive across scene loads and plays whichever matches ThemenChanger.th
 * while stopping the other, unless the saved Sound setting is 1. The statics are shared with
 * SoundBox, which flips soundan.
 */
using UnityEngine;

public class MusikPlayer : MonoBehaviour
{
    public GameObject wm;
    public GameObject lm;

    public static int soundan;
    /// <summary>
    /// Set to 1 once a track has started, so a later Start does not restart it; Update resets it to
    /// 0 while sound is off.
    /// </summary>
    public static int sp;

    void Awake()
    {
		
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(wm);
        DontDestroyOnLoad(lm);
    }
	
	void Start ()
    {
        soundan = PlayerPrefs.GetInt("Sound");

        if (sp == 0 && soundan == 0)
        {
            if (ThemenChanger.th == 0)
            {
                wm.GetComponent<AudioSource>().Play();
                lm.GetComponent<AudioSource>().Stop();
                sp = 1;
            }
            else if (ThemenChanger.th == 1)
            {
                lm.GetComponent<AudioSource>().Play();
                wm.GetComponent<AudioSource>().Stop();

                sp = 1;
            }
        }
	}
	
	void Update ()
    {
        // Runs every frame, so a change to soundan from another script takes effect on the next
        // frame.
        if (soundan == 1)
        {
            sp = 0;
            wm.GetComponent<AudioSource>().Stop();
            lm.GetComponent<AudioSource>().Stop();
        }
        else if (soundan == 0 && sp == 0)
        {
            sp = 1;
            
            if (ThemenChanger.th == 0)
            {
                wm.GetComponent<AudioSource>().Play();
                lm.GetComponent<AudioSource>().Stop();
                sp = 1;
            }
            else if (ThemenChanger.th == 1)
            {
                lm.GetComponent<AudioSource>().Play();
                wm.GetComponent<AudioSource>().Stop();

                sp = 1;
            }
        }
	}
}
