/*
 * Quits the application when this object is clicked and released over it.
 */
using UnityEngine;

public class exitbutton : MonoBehaviour
{
	
	void Start ()
    {
	}
	
	void Update ()
    {
	}

    void OnMouseUpAsButton()
    {
        Application.Quit();
    }
}
