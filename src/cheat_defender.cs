/// <summary>
/// Debug switches that force each kind of fielding error, plus motion and throw overrides that
/// default to -1.
/// </summary>
public class cheat_defender : cheatBase
{
    public bool FumbleError = false;
    public bool MufError = false;
    public bool ThrowError = false;
    public bool TunnelError = false;
    public bool JuggleError = false;

    public int HitCatchMotionID = -1;
    public int ThrowMotionID = -1;
    public float ThrowPower = -1;

}
