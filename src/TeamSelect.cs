public class TeamSelect
{
}
