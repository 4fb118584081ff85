/*
 * Clamps this object's position each frame while timeScale is above 0. y is held at or below yval,
 * and z is held between zValNeg and zValPos. For example, z = 12 with zValPos 10 is set back to
 * 10. x is never changed.
 */
using UnityEngine;

public class MoveAnimControl : MonoBehaviour
{
    public float yval;

    public float zValPos;
    public float zValNeg;

    void Start()
    {

    }

    void Update()
    {

        if (Time.timeScale > 0)
        {
            if (transform.position.y >= yval)
            {
                Debug.Log("Max y value");
                Debug.Log("" + transform.position.y);
                transform.position = new Vector3(transform.position.x, yval, transform.position.z);

            }
            if (transform.position.z >= zValPos)
            {
                Debug.Log("Max Z value");
                transform.position = new Vector3(transform.position.x, transform.position.y, zValPos);
                Debug.Log("" + transform.position.z);

            }

            if (transform.position.z <= zValNeg)
            {
                Debug.Log("Max Z value");
                transform.position = new Vector3(transform.position.x, transform.position.y, zValNeg);
                Debug.Log("" + transform.position.z);
            }


        }


    }
}
