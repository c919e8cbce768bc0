public class QuickMatchManager
{
}
