/*
 * Team equipment kinds and an item holder contract that is set by uID, cleared, or checked through
 * isVaild.
 */
namespace MyClub
{
    public enum EquipType { None = 0, Uniform, Patch }

    public interface ITeamEquipment
    {
        EquipType type { get; }
        int uID { get; }
        bool isVaild { get; }

        void SetItem(int uID);
        void Clear();
    }
}
