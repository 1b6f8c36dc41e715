/*
 * Each frame, shows the card's front or back face depending on its local Y rotation.
 */
using UnityEngine;

public class TDCardHelper : MonoBehaviour
{
    public GameObject front;
    public GameObject back;

    // Update is called once per frame
    void LateUpdate()
    {
        float rot = transform.localEulerAngles.y;
        while (rot > 180)
            rot -= 360;
        while (rot < -180)
            rot += 360;
        // Yaw is folded into (-180, 180]; for example 270 becomes -90, which shows the back
        // because -90 is excluded.
        if (rot > -90 && rot <= 90)
        {
            front.SetActive(true);
            back.SetActive(false);
        }
        else
        {
            front.SetActive(false);
            back.SetActive(true);
        }
    }
}
