/*
 * Holds the club's uniform and patch and returns either one by EquipType; any other type gives
 * null.
 */
namespace MyClub
{
    /// <summary>
    /// 구단 장착 아이템 (유니폼, 패치)
    /// </summary>
    public class TeamEquip
    {
        public TeamUniform uniform { get; private set; }
        public TeamPatch patch { get; private set; }

        public TeamEquip()
        {
            uniform = new TeamUniform();
            patch = new TeamPatch();
        }

        public ITeamEquipment Get(EquipType type)
        {
            switch (type)
            {
                case EquipType.Uniform: return uniform;
                case EquipType.Patch: return patch;
            }
            return null;
        }
    }
}
