public class ReplayManager
{
}
