/// <summary>
/// A skinnable picture; its name is the sprite's name in each skin's folder.
/// </summary>
public enum SkinType
{
	Main_BG_Morning,
	Main_BG_Afternoon,
	Main_BG_Night,
	MainSub_QuickMatch,
	MainSub_MyClub,
	MainSub_League,
	MainSub_Event,
	MainSub_Challenge,
	QuickMatch_Lobby_0,
	QuickMatch_Lobby_1,
	QuickMatch_Lobby_2,
}
