/*
 * Holds a short-lived shared alarm. SetHatred raises it and resets the timer, Update lowers it 0.5
 * s later, and crocodiles poll GetHatred every frame.
 */
using UnityEngine;

public class CrocodileHatred : MonoBehaviour
{
    bool isHatred;
    float timer;

    void Update()
    {
        if (isHatred)
        {
            timer += Time.deltaTime;
            if (timer >= 0.5f)
            {
                isHatred = false;
            }
        }
    }

    public void SetHatred()
    {
        isHatred = true;
        timer = 0;
    }
    public bool GetHatred()
    {

        return isHatred;
    }
}
