public class ChallengeAchievementStringTBL : UnreadTable<ChallengeAchievementStringTBL>
{
}
