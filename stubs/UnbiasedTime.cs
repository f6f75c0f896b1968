// Stand-in for the UnbiasedTime plug-in (a clock the player cannot move by changing the device
// time): the machine's clock, shifted by Offset so a run can move to another day.
using System;

public class UnbiasedTime
{
    static readonly UnbiasedTime instance = new UnbiasedTime();
    public static UnbiasedTime Instance { get { return instance; } }
    public static TimeSpan Offset = TimeSpan.Zero;
    public DateTime Now() { return DateTime.Now + Offset; }
}
