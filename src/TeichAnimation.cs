/*
 * Cycles this object's sprite through three frames, ft1 to ft2 to ft3 when ThemenChanger.th is 0
 * and dt1 to dt2 to dt3 when it is 1, advancing once every tfz seconds.
 */
using UnityEngine;

public class TeichAnimation : MonoBehaviour
{
    public Sprite ft1;
    public Sprite ft2;
    public Sprite ft3;
    public Sprite dt1;
    public Sprite dt2;
    public Sprite dt3;

    /// <summary>
    /// Seconds per frame, set in the inspector; t starts at 1, so the first change comes after one
    /// second whatever tfz is.
    /// </summary>
    public float tfz = 1;
    float t = 1;

    void Start ()
    {
       
	}
	
	void Update ()
    {
        t -= Time.deltaTime;

        if (ThemenChanger.th == 0)
        {

            if (t <= 0)
            {
                if (GetComponent<SpriteRenderer>().sprite == ft1)
                {
                    GetComponent<SpriteRenderer>().sprite = ft2;
                    t = tfz;
                }
                else if (GetComponent<SpriteRenderer>().sprite == ft2)
                {
                    GetComponent<SpriteRenderer>().sprite = ft3;
                    t = tfz;
                }
                else
                {
                    // Any sprite outside the current set, such as a frame from the other theme,
                    // falls through to here, so the cycle restarts at the first frame.
                    GetComponent<SpriteRenderer>().sprite = ft1;
                    t = tfz;
                }
            }
        }
        else if (ThemenChanger.th == 1)
        {
            if (t <= 0)
            {
                if (GetComponent<SpriteRenderer>().sprite == dt1)
                {
                    GetComponent<SpriteRenderer>().sprite = dt2;
                    t = tfz;
                }
                else if (GetComponent<SpriteRenderer>().sprite == dt2)
                {
                    GetComponent<SpriteRenderer>().sprite = dt3;
                    t = tfz;
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = dt1;
                    t = tfz;
                }
            }
        }
	}
}
