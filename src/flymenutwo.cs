/*
 * Drifts this object around (xp, yp) within 3 units on each axis, moving x by 0.07 and y by 0.05
 * on alternating frames. It moves only once LiveUndPunkte.live is -4 or lower and none of the
 * PlayFly, MenuFly, OptionsFly, ShopFly or FreeCoinsFly click flags is set.
 */
using UnityEngine;

public class flymenutwo : MonoBehaviour
{
    public float xp;
    public float yp;
    /// <summary>
    /// 0 means this frame moves x, 1 means it moves y; it starts at 0, so the first move is along
    /// x.
    /// </summary>
    int yturn;
    public int xu = 1;
    public int yu = 1;

	
	void Start ()
    {
	
	}
	
	void Update ()
    {
        // Above -4 the object stays where it is, keeping its direction and yturn for when
        // drifting resumes.
        if (LiveUndPunkte.live <= -4 && PlayFly.playclick == 0 && MenuFly.menuclick == 0 && OptionsFly.optionsclick == 0 && ShopFly.shopclick == 0 && FreeCoinsFly.freecoinsclick == 0)
        {
            if (yturn == 0)
            {
                yturn = 1;
                if (xu == 1)
                {
                    // At the limit the turn only reverses xu; e.g. with xp 2, x at 5.03 makes the
                    // next x turn set xu to 0 and the following one move to 4.96.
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
                if (yu == 1)
                {
                    // Once inside the range, y passes yp ± 3 by at most one 0.05 step before
                    // turning back.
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
