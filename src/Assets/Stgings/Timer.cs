/*
 * Countdown helper that is polled once per frame. While StartTimer is set, TimeIsOver subtracts
 * the frame time and reports true once 0.01 seconds or less remain. It keeps reporting true until
 * RestoreTimer refills it to the maximum.
 */
using UnityEngine;

public class Timer
{
    private float maxTime;
    public float NewTime;
    public bool StartTimer = true;
    /// <summary>
    /// Leaves maxTime at zero, so the first poll while running already reports expiry.
    /// </summary>
    public Timer()
    {

    }
    public Timer(float max,bool be =true)
    {
        StartTimer = be;
        maxTime = max;
        RestoreTimer();
    }
    /// <summary>
    /// 现在时间是否超过最大时间
    /// </summary>
    /// <returns></returns>
    public bool TimeIsOver()
    {
        if (StartTimer)
        {
            NewTime -= Time.deltaTime;
            // With a maximum of 1 at 60 frames per second, the remaining time first drops to 0.01
            // or below on the 60th poll.
            if (NewTime <= 0.01f)
            {
                return true;
            }
            return false;
        }
        else
        {
            return false;
        }
    }
    /// <summary> 
    /// 恢复时间
    /// </summary>
    public void RestoreTimer()
    {
        NewTime = maxTime;
    }
}
