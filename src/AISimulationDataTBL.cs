/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AISimulationDataTBL&gt; supplies
/// everything.
/// </summary>
public class AISimulationDataTBL : UnreadTable<AISimulationDataTBL>
{
}
