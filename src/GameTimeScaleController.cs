using DG.Tweening;
using Match;

public enum runPathType { Infield = 0, Infield2OutField, OutField, total }
public enum runnerCountType { normal = 0, alive, dead, score }
/// <summary>
/// Destroy and IndexError are negative so they cannot overlap array slots. Batter is 0 and Runner1B
/// to Runner3B equal their base numbers; Total is 4.
/// </summary>
public enum runnerIndex { Destroy = -2, IndexError = -1, Batter = 0, Runner1B = 1, Runner2B = 2, Runner3B = 3, Total }
public enum runnerMoveType { linear = 0, curve, total }
public enum runnerState { none = 0, wait, lead, steal, returnbase, hold, stealcancel_return, run, halfway, halfway_return, reach, turn, movestop, tagup, moveDugout, total }
public enum runner_event { none = 0, turn, hold, tag_up, lead_return, ball_dead, half_way, total }
public enum runner_lead_return { stand = 0, sliding, total }
public enum runner_runstep { wait = 0, cast_run, run, end, total }
/// <summary>
/// Third-base steps restart at 10, so the tens digit separates first-base steps from third-base
/// steps.
/// </summary>
public enum runner_tagupstep { return1b = 0, ready1b, cancel1b, return3b = 10, ready3b, cancel3b, total }
/// <summary>
/// Groups start at 0, 100 and 200, so the hundreds digit gives the target group. Each total member
/// ends its group: base1_total 8, base23_total 105, base4_total 204.
/// </summary>
public enum runner_reach
{
    none = 0,
    //---------------------------------------------------
    //1. Hit  to 1B, 
    //------------------------------------------------
    base1_normal = 1,    //  타구 굴러갈 때 안전하게 도착
	base1_compete_1,     //  타구 진행방향 살짝 걸쳐오는 경우(강제 진루, 혹은 일찍 리셋)
	base1_compete_2,     //  타구에서 멀어지는 경우(강제 진루, 혹은 일찍 리셋)
	base1_out,           //  손으로 터치하는 경우(강제 진루, 혹은 일찍 리셋)
	base1_over_return_1, //  느린 타구가 날아와 유격수,수비수 못찾고 시간초과, 혹을 타구사운드 끝난 후 시간초과
	base1_over_return_2, //  오른쪽으로 벗어나거나,공이 먼저 도착.(강제 진루, 혹은 일찍 리셋)
	base1_break,         //  큰 타구가 가운데있는 상태로 날아오는 경우(강제 진루, 혹은 일찍 리셋)
	base1_total,
	//---------------------------------------------------
    //2. Hit to 2B,3B,    
	//------------------------------------------------
	base23_normal = 100,    //  타구 굴러갈 때 리셋
    base23_break,
    base23_head_first,      //  땅볼, 평범하게 도착
    base23_leg,             //  다리 밑으로 지나가기, 평범하게 도착
    base23_over_return,     //  오른쪽,왼쪽 벗어나기
    base23_total,
	 //---------------------------------------------------
    //3. Hit to 4B,    
	//------------------------------------------------
    base4_touch = 200,      //  손으로 터치하는 경우(강제 진루, 혹은 일찍 리셋)
    base4_leg,              //  다리 사이로 들어감(강제 진루, 혹은 일찍 리셋)
    base4_head_first,       //  타구 벗어나는 경우(강제 진루, 혹은 일찍 리셋)
    base4_normal,
    base4_total,
}
/// <summary>
/// total is 9, one past the last pairing.
/// </summary>
public enum runnerMoveSpeedType
{
    base1B_1B,
    base1B_2B,
    base1B_3B,
    base1B_4B,
    base2B_2B,
    base2B_3B,
    base2B_4B,
    base3B_3B,
    base3B_4B,
    total,
}
public enum runner_blend { fAccelBlend = 0, fDirectionBlend, fHitBlendX, fHitBlendY, total }//왼쪽, 오른쪽, 전진, -전진
/// <summary>
/// total equals the member count and can size per-kind arrays.
/// </summary>
public enum shaderProperty { texture = 0, color = 1, value = 2, total = 3 }
/// <summary>
/// total is 7, the number of texture slots.
/// </summary>
public enum shaderTexture { _MainTex = 0, _NMGTex = 1, _SubTex = 2, _NMGSub1 = 3, _SubTex2 = 4, _NMGSub2 = 5, _VarMask = 6, total = 7 }
/// <summary>
/// total is 7, the number of color slots.
/// </summary>
public enum shaderColor { _MainCol = 0, _SubCol = 1, _SubCol2 = 2, _VarCol1 = 3, _VarCol2 = 4, _VarCol3 = 5, _VarCol4 = 6, total = 7 }
/// <summary>
/// total is 18, the number of float slots, _Cutoff 0 through _VarCont8 17.
/// </summary>
public enum shaderFloatValue { 
    _Cutoff = 0,
    _Transparent = 1, _NMScale = 2, _NMScale2 = 3, _NMScale3 = 4,
    _Metallic = 5, _Glossiness = 6, _Glossiness2 = 7, _Glossiness3 = 8, _Glossiness4 = 9,
    _VarCont1 = 10, _VarCont2 = 11, _VarCont3 = 12, _VarCont4 = 13, _VarCont5 = 14, _VarCont6 = 15,_VarCont7 = 16, _VarCont8 = 17,
    total = 18 
}
/// <summary>
/// Values 1 to 9 cover the 3x3 zone row by row, for example mid_center is 5. Values 10 to 13 are
/// the outside corners, and total is 14.
/// </summary>
public enum strikezoneArea { none = 0, top_left = 1, top_center = 2, top_right = 3, mid_left = 4, mid_center = 5, mid_right = 6, bottom_left = 7, bottom_center = 8, bottom_right = 9, out_top_left = 10,out_top_right =11, out_bottom_left= 12, out_bottom_right=13,  total = 14 }
/// <summary>
/// Values are explicit, so stored numbers keep their meaning if members move.
/// </summary>
public enum today1pickState { 
    rest =0, //오늘의픽 조건 미충족
	 last_none =1, // 끝난 경기, 픽 잠김, 새로고침 불가
	 last_select =2, // 끝난 경기, 픽 선택됨
	 today_wait =3, // 진행전경기
	 today_none =4, // 진행전, 픽 선택 안함
	 today_select =5, // 진행전, 픽 선택함
	 today_none_over =6, // 진행전, 픽 선택 안함, 이미 경기 시작됨.
	 next_none =7, //  다음경기, 픽 선택 안함.
	 total=8
}
