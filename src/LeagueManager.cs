public class LeagueManager
{
}
