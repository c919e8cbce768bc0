/// <summary>
/// 포메이션 보기
/// </summary>
public class FormationViewUI : UIBase
{
	public class SetInfo
	{
	}
}
