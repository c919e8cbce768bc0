namespace Net
{
    /// <summary>
    /// A_QUICKMATCH_EXERCISE_INVITE: the answer carries nothing beyond its result.
    /// </summary>
    public class QuickMatchInvite
    {
    }
}
