/*
 * Spins its object every frame at speed degrees per second, around local Z when ifZ is set and
 * local X otherwise.
 */
using UnityEngine;

public class Clock : MonoBehaviour
{
    public float speed = -1f / 10f;
    public bool ifZ;

    private void Update()
    {
        if (ifZ == true)
        {
            transform.Rotate(0, 0, speed * Time.deltaTime, Space.Self);
        }
        else
        {
            transform.Rotate(speed * Time.deltaTime, 0, 0, Space.Self);
        }
    }
}
