/*
 * Drifts this object back and forth around the point (xp, yp) while none of the PlayFly, MenuFly,
 * OptionsFly, ShopFly or FreeCoinsFly click flags is set. Each x turn moves it 0.07 units and each
 * y turn 0.05 units, and an axis reverses when it reaches 3 units from the centre.
 */
using UnityEngine;

public class flymenu : MonoBehaviour
{
    /// <summary>
    /// Centre of the drift, set in the inspector; the limits are xp ± 3 and yp ± 3.
    /// </summary>
    public float xp;
    public float yp;
    int yturn;
    /// <summary>
    /// 1 means moving in the positive direction, 0 negative; each flag flips at its limit.
    /// </summary>
    public int xu = 1;
    public int yu = 1;

	
	void Start ()
    {
	
	}
	
	void Update ()
    {
       
        {
            if (PlayFly.playclick == 0 && MenuFly.menuclick == 0 && OptionsFly.optionsclick == 0 && ShopFly.shopclick == 0 && FreeCoinsFly.freecoinsclick == 0)
            {
                // yturn alternates each frame, so x and y moves take turns: each axis steps every
                // other frame.
                if (yturn == 0)
                {
                    yturn = 1;
                    if (xu == 1)
                    {
                        // At the limit the turn only flips the direction, without moving; e.g.
                        // with xp 0, x at 3.04 makes the next x turn set xu to 0 and the one after
                        // move to 2.97.
                        if (xp + 3f <= GetComponent<Rigidbody2D>().position.x)
                        {
                            xu = 0;
                        }
                        else
                        {
                            GetComponent<Rigidbody2D>().MovePosition(new Vector2(GetComponent<Transform>().position.x + 0.07f, GetComponent<Transform>().position.y));
                        }
                    }
                    else
                    {
                        if (xp - 3f >= GetComponent<Rigidbody2D>().position.x)
                        {
                            xu = 1;
                        }
                        else
                        {
                            GetComponent<Rigidbody2D>().MovePosition(new Vector2(GetComponent<Transform>().position.x - 0.07f, GetComponent<Transform>().position.y));
                        }
                    }
                }
                else
                {
                    yturn = 0;
                    // Crossing the 6-unit y range at 0.05 per y turn takes 120 y turns, about 240
                    // frames.
                    if (yu == 1)
                    {
                        if (yp + 3f <= GetComponent<Rigidbody2D>().position.y)
                        {
                            yu = 0;
                        }
                        else
                        {
                            GetComponent<Rigidbody2D>().MovePosition(new Vector2(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y + 0.05f));
                        }
                    }
                    else
                    {
                        if (yp - 3f >= GetComponent<Rigidbody2D>().position.y)
                        {
                            yu = 1;
                        }
                        else
                        {
                            GetComponent<Rigidbody2D>().MovePosition(new Vector2(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y - 0.05f));
                        }
                    }
                }
            }

        }
    }
}
