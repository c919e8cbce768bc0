public class TeamSelectUI
{
}
