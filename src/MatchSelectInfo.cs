
/// <summary>
/// Holds the choices made before starting a match: play type, play count (set to 20, the same as
/// the fixed maximum), play style, quick-ticket data, a shop-intro target, two bit flags and a UI
/// resource record. Callers fill and read it, and the two actions let a screen report match status
/// or ask for a shop to open.
/// </summary>
public class MatchSelectInfo
{
    private UIResc rescData = new UIResc();
    private Bit32Flag checkFlag = new Bit32Flag();
    private Bit32Flag autoFlag = new Bit32Flag();

    public System.Action<MatchSelectInfo> onMatchStat;
    public System.Action<ShopIntro> onOpenShop;

    public MatchSelectInfo()
    {
        playCount = 20;

        shopIntroType = ShopIntro.None;
    }

    public Match.PlayType playType { get; set; }
    public int playCount { get; set; }
    public Match.PlayStyle playStyle { get; set; }
    public PlayRuleType playInning { get { return PlayRuleType.Inning9; } }
    public int maxPlayCount { get { return 20; } }

    public int quickTicketUID { get; set; }
    public int quickTicketTID { get; set; }
    public int quickTicketCount { get; set; }
    public ShopIntro shopIntroType { get; set; }

    public Bit32Flag ticketCheckFlag { get { return checkFlag; } }  //! 비트 32 고정되는바람에 멀-티사용을 위해 만들었음
    public Bit32Flag autoPlayFlag { get { return autoFlag; } }
    public UIResc uiResc { get { return rescData; } }
    public void SetAutoPlayType(Match.PlayType playType, bool isTicketCheck)
    {
        // Marks the play type as auto-playable, keyed by its integer value. The ticket-check flag
        // gets the same key only when isTicketCheck is true.
        autoFlag.Active((int)playType);
        if(isTicketCheck)
        {
            checkFlag.Active((int)playType);
        }
    }

    public void SetRescource(string contents, string path, string name)
    {
        rescData.uiContents = contents;
        rescData.uiPath = path;
        rescData.uiName = name;
    }
}
