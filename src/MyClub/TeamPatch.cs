/*
 * Marks the club patch as the Patch kind of team equipment.
 */
namespace MyClub
{
    public class TeamPatch : TeamEquipment
    {
        public override EquipType type { get { return EquipType.Patch; } }
    }
}
