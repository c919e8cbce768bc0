namespace MyClub
{
    /// <summary>
    /// 구단 옵션: 장착 아이템과 감독
    /// </summary>
    public class TeamOption
    {
        public TeamEquip equip { get; private set; }
        public TeamHeadCoach headCoach { get; private set; }

        public TeamOption()
        {
            equip = new TeamEquip();
            headCoach = new TeamHeadCoach();
        }
    }
}
