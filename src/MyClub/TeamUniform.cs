/*
 * Marks a piece of team equipment as the uniform slot by reporting EquipType.Uniform.
 */
namespace MyClub
{
    public class TeamUniform : TeamEquipment
    {
        public override EquipType type { get { return EquipType.Uniform; } }
    }
}
