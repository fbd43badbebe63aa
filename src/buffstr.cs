/*
 * Holds the values for one buff: how long it lasts, how often it fires and how strong it is,
 * effect names, endurance, speed and a damage cap. It also keeps two counters.
 */
using UnityEngine;

public class buffstr
{
    public int buffid;
    public float buff_timeofduration;//效果持续时间
    public float buff_frequency;//效果触发频率
    public float buff_BowHim; //效果加成值
    public string buff_stareccetname;
    public string buff_endeccetname;
    public float buff_EndDeint;
    public float buff_timerdleat;

    public string m_hruntEffects;

    public float m_Endurance;

    public float mnormspeed;
    public float maxhrut;

    public void bufftimerdleatadd()
    {
        // Adds one frame's delta time, so the counter measures seconds only when this is called
        // once per frame.
        buff_timerdleat += Time.deltaTime;
    }

    public void bufftimerdleatSet(int value)
    {
        // Takes an int, so the timer can be reset only to whole seconds.
        buff_timerdleat = value;
    }

    public void buff_EndDeintSet(int value)
    {
        buff_EndDeint = value;
    }

    public void buff_EndDeintAdd()
    {
        buff_EndDeint += 1;
    }
}
