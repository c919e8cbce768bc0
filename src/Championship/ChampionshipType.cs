namespace Championship
{
    /// <summary>
    /// Normal is a player's custom room; its value is the one the default option table uses.
    /// </summary>
    public enum ChampionshipType { Official = 0, Normal = 1 }
}
