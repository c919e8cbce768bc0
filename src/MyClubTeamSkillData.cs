/// <summary>
/// 팀프리셋 스킬 정보 데이터
/// </summary>
public class MyClubTeamSkillData
{
    public class TargetInfo
    {
        public int nameID;
        public int targetTID;
    }

    public int tID;
    public int attribute;
    public int attributeStringID;
    public int statStringID;
    public int statEff;
    public int level;
    public int needPoint;
    public int needUserLevel; //오픈시 필요한 유저레벨
    /// <summary>
    /// Always three entries, created in the constructor, so IsTarget can read targetTID without a
    /// null check.
    /// </summary>
    public TargetInfo[] targets;
    /// <summary>
    /// Key into the team skill stat table; TeamSkillInfo.addStat looks it up there.
    /// </summary>
    public int addStatTID;
    public string rescIcon;
    public int maxLevel;

    public MyClubTeamSkillData()
    {
        targets = new TargetInfo[3];
        for (int i = 0; i < targets.Length; i++)
            targets[i] = new TargetInfo();
    }
}
