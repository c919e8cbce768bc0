/*
 * Keeps the game's user settings in static properties backed by PlayerPrefs, each keyed by its
 * SettingType member's name. Initialize assigns built-in defaults and then calls LoadSetting,
 * which walks every setting: a stored value replaces the in-memory one, and a missing key is
 * written from the current in-memory value. Because of that, defaults must be set before the first
 * LoadSetting. Every UpdateSetting writes one key and reruns the whole LoadSetting pass, which
 * also reapplies frame rate, quality level, graphics tier, screen sleep and the FPS overlay. Typed
 * getters return the in-memory copies by SettingType, and a separate group of helpers stores the
 * last hit ball under a caller-chosen key prefix.
 */
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSetting {

	/// <summary>
	/// Call order matters: defaults first, so LoadSetting seeds any missing keys from them. Then
	/// comes LoadSetting, so stored values win. The original screen size is recorded last and the
	/// resolution set, using UseGameResolution as loaded rather than as defaulted.
	/// </summary>
	static public void Initialize()
	{
		// 종합적인 품질
		gQuality = GraphicQuality.High;

		// Frame
		framerate = (int)FRAME.HIGH;
		// Both languages start as KOR (ordinal 0); a stored Language or NameLanguage value
		// replaces them during LoadSetting.
		Language = LANGUAGE.KOR;
		Name_Language = LANGUAGE.KOR;
		// Zero reads back as GraphicQuality.High through GetSetting_Quality, because that method
		// casts the int straight to the enum.
		gStadiumQuality = 0;
		gPartsQuality = 0;

		// 터치 감도
		touchSens = 30;

		// 그림자
		shadow = SHADOW.MESH;

		// MipMap
		mipmap = MIPMAP.NONE;

		// 품질
		quality = QUALITY.HIGH;

		// 그래픽
		graphic = GRAPHIC.HIGH;

		// 실시간 그림자 그리기
		IsRealTimeShadowDrawing = true;

		// 단색 그림자 그리기
		IsPlaneShadowDrawing = true;

		// 이름표
		IsNameCard = true;

		// 야구장
		IsStadiumDisplay = true;

		// 배경 라이트
		IsStadiumDayNight = true;

		// 시계
		IsStadiumClock = true;

		// 배경 스카이 박스
		IsSkyBox = true;

		// 광원 스타
		IsLensflare = true;

		// 달리는 선수
		IsRunnerEffect = true;

		// 게임 기본 해상도 맞추기
		UseGameResolution = true;

		// FramePerSecond 표시
		IsFPSDisplay = false;

		// 진동
		IsVibrate = true;

		// 투수, 타자 포지셔닝
		IsPlayOptionAutoTracking = false;

		// 캐처 자동 리드
		IsPlayOptionCatcherLead = false;

		// 수비수 자동 조종
		IsPlayOptionAutoDefense = false;

		// 주루 자동조종
		IsPlayOptionAutoRunning = false;

		// 수비 쉬프트 자동 조종
		IsPlayOptionAutoDefShift = true;

		// 게임 실행 유무.
		IsFirstExec = true;

		// 이모티콘 설정.
		IsEmoticonOnOff = true;

		// 오토 플레이 - 인게임내에서 순간 셋팅값..
		IsAutoPlaying = false;

		// 카메라 이펙트 관련 변수
		isBLOOM = false;
		// isLUT is the flag behind SettingType.Camera_ColorGrading in both LoadSetting and
		// GetSetting_Bool.
		isLUT = false;
		isDOF = false;

		// 리그 시작 - 2018-02-22
		IsLeagueStart = false;

		// 구단주 정보창 노티
		isUserInfoBoxNoti = false;

		// 푸시 알림
		IsPushAll = true;
		// All push toggles are only defaults here; stored PushAll, PushNotify, PushNight and
		// PushGame keys override them on the LoadSetting pass below.
		IsPushNotify = true;
		IsPushNight = false;
		IsPushGame = false;

		// 소리 관련 설정. - 음악, 효과음, 해설, 응원가 & 마스터
		fVolume_BGM = 1.0f;
		// Volumes default to 1.0. The master volume is also exposed scaled by 0.01 through
		// fVolum_Calc.
		fVolume_EFFECT = 1.0f;
		fVolume_COMMENTARY = 1.0f;
		fVolume_CHEERSONG = 1.0f;
		fVolume_MASTER = 1.0f;

		// These are the mute switches. IsAbleSound reports a channel as playable only when its own
		// switch and IsMASTER are both true.
		IsBGM = true;
		IsEFFECT = true;
		IsCOMMENTARY = true;
		IsCHEERSONG = true;
		IsMASTER = true;

		// Skin와 승리 장수 정보
		nSkinID = 0;
		// nSkinID and nSkinTime start at 0 and are replaced by stored SkinID and SkinTime values
		// when those keys exist.
		nSkinTime = 0;

		// 대회 Noti Setting
		isChampUnearnedWin = false;
		// These notification flags have private setters, so outside code changes them only through
		// UpdateSetting, which also persists them.
		isChampRoundUpdate = false;
		isChampPreliminary = false;

		// 정규리그 Noti Setting
		isOfficialUpdate = false;
		isOfficialUnearnedWin = false;

		// mission
		isMissionGuideOpen = false;

		// PitcherBatter Control
		pitcherBatterControlType = PITCHER_BATTER_CONTROL_TYPE.Classic;

		// The default tier assigned above is stored only when no GraphicSetting key was saved in an
		// earlier session.
		if (PlayerPrefs.HasKey(SettingType.GraphicSetting.ToString()) == false)
			UpdateSetting(SettingType.GraphicSetting, (int)graphic);

		// Unlike the tier, the FPS counter is switched off and stored as off on every start.
		UpdateSetting(SettingType.FPS_DISPLAY, false);

		// 오버라이딩되어 있는 정보.
		LoadSetting();
		// ================================================
		// 초기 원본 해상도 체크 - 스크린 리사이징은 Splash 씬의 Awake에만 두어야 할 것 같다.
		// 오버라이딩 정보를 이용하여 해상도 조정
		UpdateSetting(SettingType.OriginalWidth, Screen.width);
		// Both sizes are rewritten on every Initialize, after LoadSetting, with the screen size
		// reported before the SetResolution call below. Any stored value from the previous start
		// is therefore replaced.
		UpdateSetting(SettingType.OriginalHeight, Screen.height);

		// Screen.SetResolution에서 가로세로비는 무조건 16:9에 가까워져서 -> 720으로 고정했습니다. 여기서 계산하면 Awake 에 초기값이 잡히지 않습니다.
		int nWidth = Screen.width;
		// Without UseGameResolution the current screen size is passed through unchanged.
		int nHeight = Screen.height;

		// UseGameResolution has already been overridden by its stored value at this point, because
		// LoadSetting ran above.
		if (UseGameResolution)
		{
			// The width is scaled so the height becomes 720 with the aspect ratio kept, using
			// integer division. For example, 2340x1080 gives 2340*720/1080 = 1560, and 2436x1125
			// gives 1753920/1125 = 1559 after truncation.
			nWidth = Screen.width * 720 / Screen.height;
			nHeight = 720;
		}

		// The third argument requests fullscreen.
		Screen.SetResolution(nWidth, nHeight, true);

		// Forces canvas layout to rebuild now, so UI reflects the new resolution without waiting
		// for the next frame's update.
		Canvas.ForceUpdateCanvases();

	}

	/// <summary>
	/// Only Initialize and LoadSetting assign this. Outside code changes it by storing
	/// SettingType.FrameRate through UpdateSetting, and LoadSetting then feeds it to
	/// Application.targetFrameRate.
	/// </summary>
	static public int framerate { get; private set; }
	public static LANGUAGE Language { get; private set; }

	public static LANGUAGE Name_Language { get; private set; }

	/// <summary>
	/// Only the three quality types are accepted. Any other type logs an error and falls back to
	/// Low.
	/// </summary>
	static public GraphicQuality GetSetting_Quality(SettingType t)
	{
		switch (t)
		{
			case SettingType.GraphicQuality:
				return (GraphicQuality)GetSetting_Int(t);
			case SettingType.StadiumQuality:
				return (GraphicQuality)GetSetting_Int(t);

			case SettingType.PartsQuality:
				return (GraphicQuality)GetSetting_Int(t);
			default:
				Debug.LogErrorFormat("잘못된 형식으로 참조 : {0}", t);
				break;
		}

		return GraphicQuality.Low;
	}
	/// <summary>
	/// Unmapped types log an error and return -1, so callers cannot tell a bad type from a stored
	/// -1 without the log.
	/// </summary>
	static public int GetSetting_Int(SettingType t)
	{
		switch (t)
		{
			case SettingType.GraphicQuality:
				return (int)gQuality;
			case SettingType.FrameRate:
				return (int)framerate;
			case SettingType.Language:
				return (int)Language;
			case SettingType.NameLanguage:
				return (int)Name_Language;
			case SettingType.SkinID:
				return nSkinID;
			case SettingType.SkinTime:
				return nSkinTime;
			case SettingType.StadiumQuality:
				return (int)gStadiumQuality;
			case SettingType.PartsQuality:
				return (int)gPartsQuality;
			case SettingType.TouchSens:
				return touchSens;
			case SettingType.ShadowType:
				return (int)shadow;
			case SettingType.MipMap:
				return (int)mipmap;
			case SettingType.QualitySetting:
				return (int)quality;
			case SettingType.GraphicSetting:
				return (int)graphic;
			case SettingType.MyClub_ConditionBox:
				return myClub_ConditionClose;
			case SettingType.OriginalWidth:
				return originalWidth;
			case SettingType.OriginalHeight:
				return originalHeight;
			case SettingType.PB_ControlType:
				return (int)pitcherBatterControlType;
			default:
				Debug.LogErrorFormat("잘못된 형식으로 참조 : {0}", t);
				break;
		}

		return -1;
	}

	/// <summary>
	/// Unmapped types log an error and return -1f.
	/// </summary>
	static public float GetSetting_Float(SettingType t)
	{
		switch (t)
		{
			case SettingType.Volume_BGM:
				return fVolume_BGM;
			case SettingType.Volume_EFFECT:
				return fVolume_EFFECT;
			case SettingType.Volume_COMMENTARY:
				return fVolume_COMMENTARY;
			case SettingType.Volume_CHEERSONG:
				return fVolume_CHEERSONG;
			case SettingType.Volume_MASTER:
				return fVolume_MASTER;
			default:
				Debug.LogErrorFormat("잘못된 형식으로 참조 : {0}", t);
				break;
		}

		return -1f;
	}
	/// <summary>
	/// Unmapped types log an error and return false, which is indistinguishable from a real false
	/// value.
	/// </summary>
	static public bool GetSetting_Bool(SettingType t)
	{
		switch (t)
		{
			case SettingType.Play_BGM:
				return IsBGM;
			case SettingType.Play_EFFECT:
				return IsEFFECT;
			case SettingType.Play_COMMENTARY:
				return IsCOMMENTARY;
			case SettingType.Play_CHEERSONG:
				return IsCHEERSONG;
			case SettingType.Play_MASTER:
				return IsMASTER;
			case SettingType.RealTimeShadowDrawing:
				return IsRealTimeShadowDrawing;
			case SettingType.PlaneShadowDrawing:
				return IsPlaneShadowDrawing;
			case SettingType.NameCard:
				return IsNameCard;
			case SettingType.StadiumDisplay:
				return IsStadiumDisplay;
			case SettingType.StadiumDayNight:
				return IsStadiumDayNight;
			case SettingType.StadiumClock:
				return IsStadiumClock;
			case SettingType.SkyBox:
				return IsSkyBox;
			case SettingType.Lensflare:
				return IsLensflare;
			case SettingType.RunnerEffect:
				return IsRunnerEffect;
			case SettingType.GameResolution:
				return UseGameResolution;
			case SettingType.FPS_DISPLAY:
				return IsFPSDisplay;
			case SettingType.Vibrate:
				return IsVibrate;
			case SettingType.PlayOptionAutoTracking:
				return IsPlayOptionAutoTracking;
			case SettingType.PlayOptionCatcherLead:
				return IsPlayOptionCatcherLead;
			case SettingType.PlayOptionAutoDefense:
				return IsPlayOptionAutoDefense;
			case SettingType.PlayOptionAutoRunning:
				return IsPlayOptionAutoRunning;
			case SettingType.PlayOptionAutoDefShift:
				return IsPlayOptionAutoDefShift;
			case SettingType.FirstStart:
				return IsFirstExec;
			case SettingType.EmoticonOnOff:
				return IsEmoticonOnOff;
			case SettingType.PushAll:
				return IsPushAll;
			case SettingType.PushNotify:
				return IsPushNotify;
			case SettingType.PushNight:
				return IsPushNight;
			case SettingType.PushGame:
				return IsPushGame;
			case SettingType.LeagueStart:
				return IsLeagueStart;
			case SettingType.Camera_Bloom:
				return isBLOOM;
			case SettingType.Camera_ColorGrading:
				return isLUT;
			case SettingType.Camera_DOF:
				return isDOF;
			case SettingType.UserInfoBoxNoti:
				return isUserInfoBoxNoti;
			case SettingType.ChampUnearnedWin:
				return isChampUnearnedWin;
			case SettingType.ChampRoundUpdate:
				return isChampRoundUpdate;
			case SettingType.ChampPreliminary:
				return isChampPreliminary;
			case SettingType.OfficialUpdate:
				return isOfficialUpdate;
			case SettingType.OfficialUnearnedWin:
				return isOfficialUnearnedWin;
			case SettingType.MissionGuideOpen:
				return isMissionGuideOpen;
			case SettingType.Ingame_Speed_3X:
				return isInGameSpeed3X;
			case SettingType.FirstTutorialComplete:
				return isFirstTutorialComplete;
			case SettingType.IgnoreAutoOpenDashBoard:
				return isIgnoreAutoOpenDashBoard;
			default:
				Debug.LogErrorFormat("잘못된 형식으로 참조 : {0}", t);
				break;
		}

		return false;
	}
	/// <summary>
	/// Returns an empty string for every type; no string setting is read here.
	/// </summary>
	static public string GetSetting_String(SettingType t)
	{
		return string.Empty;
	}

	/// <summary>
	/// Only the four sound channels are handled; any other type returns false without logging.
	/// </summary>
	static public bool IsAbleSound(SettingType t)
	{
		switch(t)
		{
			case SettingType.Play_BGM:
				return IsBGM && IsMASTER;
			case SettingType.Play_EFFECT:
				return IsEFFECT && IsMASTER;
			case SettingType.Play_COMMENTARY:
				return IsCOMMENTARY && IsMASTER;
			case SettingType.Play_CHEERSONG:
				return IsCHEERSONG && IsMASTER;
		}

		return false;
	}

	/// <summary>
	/// The key is t.ToString(), so renaming a SettingType member orphans its stored value. The full
	/// LoadSetting pass that follows reapplies every setting, not just this one.
	/// </summary>
	static public void UpdateSetting(SettingType t, int nValue)
	{
		PlayerPrefs.SetInt(t.ToString(), nValue);
		LoadSetting();
	}
	static public void UpdateSetting(SettingType t, float fValue)
	{
		PlayerPrefs.SetFloat(t.ToString(), fValue);
		LoadSetting();
	}
	/// <summary>
	/// Bools are stored as 1 or 0 ints; FindSettingBool reads any nonzero value as true.
	/// </summary>
	static public void UpdateSetting(SettingType t, bool bActive)
	{
		PlayerPrefs.SetInt(t.ToString(), bActive == false ? 0 : 1);
		LoadSetting();
	}
	static public void UpdateSetting(SettingType t, string strValue)
	{
		PlayerPrefs.SetString(t.ToString(), strValue);
		LoadSetting();
	}

	/// <summary>
	/// Each setting follows the same rule: if its key exists, the stored value replaces the
	/// property; if not, the seeding FindSetting overload writes the current value via
	/// UpdateSetting. That write starts a nested LoadSetting pass, which finds the new key and
	/// moves on to the next missing one. On a first run this nests one level deeper per missing
	/// key.
	/// </summary>
	static void LoadSetting()
	{
		bool bValue = false;
		if (FindSettingBool(SettingType.PlayOptionAutoTracking, IsPlayOptionAutoTracking, out bValue))
			IsPlayOptionAutoTracking = bValue;
		// The seed here is the literal true, not IsPlayOptionCatcherLead. When the key is missing,
		// true is stored, and the nested pass reads it back, so the flag ends up true even though
		// Initialize set it false.
		if (FindSettingBool(SettingType.PlayOptionCatcherLead, true, out bValue))
			IsPlayOptionCatcherLead = bValue;
		if (FindSettingBool(SettingType.PlayOptionAutoDefense, IsPlayOptionAutoDefense, out bValue))
			IsPlayOptionAutoDefense = bValue;
		if (FindSettingBool(SettingType.PlayOptionAutoRunning, IsPlayOptionAutoRunning, out bValue))
			IsPlayOptionAutoRunning = bValue;
		if (FindSettingBool(SettingType.PlayOptionAutoDefShift, IsPlayOptionAutoDefShift, out bValue))
			IsPlayOptionAutoDefShift = bValue;

		// 실시간 그림자 그리기
		if (FindSettingBool(SettingType.RealTimeShadowDrawing, IsRealTimeShadowDrawing, out bValue))
			IsRealTimeShadowDrawing = bValue;

		// 단색 그림자 그리기
		if (FindSettingBool(SettingType.PlaneShadowDrawing, IsPlaneShadowDrawing, out bValue))
			IsPlaneShadowDrawing = bValue;

		// 이름표
		if (FindSettingBool(SettingType.NameCard, IsNameCard, out bValue))
			IsNameCard = bValue;

		// 그림을 표시할것인지?
		if (FindSettingBool(SettingType.StadiumDisplay, IsStadiumDisplay, out bValue))
			IsStadiumDisplay = bValue;

		// 배경 라이트
		if (FindSettingBool(SettingType.StadiumDayNight, IsStadiumDayNight, out bValue))
			IsStadiumDayNight = bValue;

		// 시계
		if (FindSettingBool(SettingType.StadiumClock, IsStadiumClock, out bValue))
			IsStadiumClock = bValue;

		// 배경 스카이 박스
		if (FindSettingBool(SettingType.SkyBox, IsSkyBox, out bValue))
			IsSkyBox = bValue;

		// 광원 스타
		if (FindSettingBool(SettingType.Lensflare, IsLensflare, out bValue))
			IsLensflare = bValue;

		// 달리는 선수
		if (FindSettingBool(SettingType.RunnerEffect, IsRunnerEffect, out bValue))
			IsRunnerEffect = bValue;

		// 게임 기본 해상도 맞추기
		if (FindSettingBool(SettingType.GameResolution, UseGameResolution, out bValue))
			UseGameResolution = bValue;
		
		// FPSDisplay
		if (FindSettingBool(SettingType.FPS_DISPLAY, IsFPSDisplay, out bValue))
			IsFPSDisplay = bValue;

		// 진동
		if (FindSettingBool(SettingType.Vibrate, IsVibrate, out bValue))
			IsVibrate = bValue;

		// 게임 실행 유무.
		if (FindSettingBool(SettingType.FirstStart, IsFirstExec, out bValue))
			IsFirstExec = bValue;

		// 이모티콘 설정.
		if (FindSettingBool(SettingType.EmoticonOnOff, IsEmoticonOnOff, out bValue))
			IsEmoticonOnOff = bValue;

		// Push Setting
		if (FindSettingBool(SettingType.PushAll, IsPushAll, out bValue))
			IsPushAll = bValue;
		if (FindSettingBool(SettingType.PushGame, IsPushGame, out bValue))
			IsPushGame = bValue;
		if (FindSettingBool(SettingType.PushNight, IsPushNight, out bValue))
			IsPushNight = bValue;
		if (FindSettingBool(SettingType.PushNotify, IsPushNotify, out bValue))
			IsPushNotify = bValue;

		//Sound Setting
		if (FindSettingBool(SettingType.Play_BGM, IsBGM, out bValue))
			IsBGM = bValue;
		if (FindSettingBool(SettingType.Play_EFFECT, IsEFFECT, out bValue))
			IsEFFECT = bValue;
		if (FindSettingBool(SettingType.Play_COMMENTARY, IsCOMMENTARY, out bValue))
			IsCOMMENTARY = bValue;
		if (FindSettingBool(SettingType.Play_CHEERSONG, IsCHEERSONG, out bValue))
			IsCHEERSONG = bValue;
		if (FindSettingBool(SettingType.Play_MASTER, IsMASTER, out bValue))
			IsMASTER = bValue;

		// 카메라 이펙트
		if (FindSettingBool(SettingType.Camera_Bloom, isBLOOM, out bValue))
			isBLOOM = bValue;
		if (FindSettingBool(SettingType.Camera_ColorGrading, isLUT, out bValue))
			isLUT = bValue;
		if (FindSettingBool(SettingType.Camera_DOF, isDOF, out bValue))
			isDOF = bValue;

		// 리그 시작
		if (FindSettingBool(SettingType.LeagueStart, IsLeagueStart, out bValue))
			IsLeagueStart = bValue;

		// 구단주 정보창 노티
		if (FindSettingBool(SettingType.UserInfoBoxNoti, isUserInfoBoxNoti, out bValue))
			isUserInfoBoxNoti = bValue;

		// 대회 Noti Setting
		if (FindSettingBool(SettingType.ChampUnearnedWin, isChampUnearnedWin, out bValue))
			isChampUnearnedWin = bValue;
		if (FindSettingBool(SettingType.ChampRoundUpdate, isChampRoundUpdate, out bValue))
			isChampRoundUpdate = bValue;
		if (FindSettingBool(SettingType.ChampPreliminary, isChampPreliminary, out bValue))
			isChampPreliminary = bValue;

		// 정규리그 Noti Setting
		if (FindSettingBool(SettingType.OfficialUpdate, isOfficialUpdate, out bValue))
			isOfficialUpdate = bValue;
		if (FindSettingBool(SettingType.OfficialUnearnedWin, isOfficialUnearnedWin, out bValue))
			isOfficialUnearnedWin = bValue;

		// 미션
		if (FindSettingBool(SettingType.MissionGuideOpen, isMissionGuideOpen, out bValue))
			isMissionGuideOpen = bValue;

		// 인게임 3배속
		if (FindSettingBool(SettingType.Ingame_Speed_3X, isInGameSpeed3X, out bValue))
			isInGameSpeed3X = bValue;

		// 튜토리얼 완료 확인
		if (FindSettingBool(SettingType.FirstTutorialComplete, isFirstTutorialComplete, out bValue))
			isFirstTutorialComplete = bValue;

		/// 타이틀 대쉬보드 자동 열기 끄기 옵션
		if (FindSettingBool(SettingType.IgnoreAutoOpenDashBoard, isIgnoreAutoOpenDashBoard, out bValue))
			isIgnoreAutoOpenDashBoard = bValue;

		//=================================================
		// interger..
		int nValue = 0;
		// skin
		if (FindSettingInt(SettingType.SkinID, nSkinID, out nValue))
		{
			nSkinID = nValue;
		}
		if (FindSettingInt(SettingType.SkinTime, nSkinTime, out nValue))
		{
			nSkinTime = nValue;
		}
		// 종합적인 품질
		if (FindSettingInt(SettingType.GraphicQuality, (int)gQuality, out nValue))
		{
			gQuality = (GraphicQuality)nValue;
		}
		// Frame
		if (FindSettingInt(SettingType.FrameRate, framerate, out nValue))
		{
			framerate = nValue;
		}
		if (FindSettingInt(SettingType.Language, (int)Language, out nValue))
		{
			Language = (LANGUAGE)nValue;
		}
		if (FindSettingInt(SettingType.NameLanguage, (int)Name_Language, out nValue))
		{
			Name_Language = (LANGUAGE)nValue;
		}
		if (FindSettingInt(SettingType.StadiumQuality, gStadiumQuality, out nValue))
		{
			gStadiumQuality = nValue;
		}
		if (FindSettingInt(SettingType.PartsQuality, gPartsQuality, out nValue))
		{
			gPartsQuality = nValue;
		}
		// 터치 감도
		if (FindSettingInt(SettingType.TouchSens, touchSens, out nValue))
		{
			touchSens = nValue;
		}

		// 그림자
		if (FindSettingInt(SettingType.ShadowType, (int)shadow, out nValue))
		{
			shadow = (SHADOW)nValue;
		}
		// MipMap
		if (FindSettingInt(SettingType.MipMap, (int)mipmap, out nValue))
		{
			mipmap = (MIPMAP)nValue;
		}
		// 품질
		if (FindSettingInt(SettingType.QualitySetting, (int)quality, out nValue))
		{
			quality = (QUALITY)nValue;
			// The enum's ordinal is passed as the project quality level index. The second argument
			// true also applies expensive changes such as anti-aliasing.
			QualitySettings.SetQualityLevel(nValue, true);
		}
		// 그래픽
		if (FindSettingInt(SettingType.GraphicSetting, (int)graphic, out nValue))
		{
			graphic = (GRAPHIC)nValue;
			// GRAPHIC ordinals map onto GraphicsTier in order: LOW 0 becomes Tier1, MEDIUM 1
			// becomes Tier2, and HIGH 2 becomes Tier3.
			Graphics.activeTier = (UnityEngine.Rendering.GraphicsTier)nValue;
		}
		// My Club의 Condition Box 사용자 입력 설정.
		if (FindSettingInt(SettingType.MyClub_ConditionBox, myClub_ConditionClose, out nValue))
		{
			myClub_ConditionClose = nValue;
		}

		// Screen Resolution.
		if (FindSettingInt(SettingType.OriginalWidth, originalWidth, out nValue))
		{
			originalWidth = nValue;
		}
		if (FindSettingInt(SettingType.OriginalHeight, originalHeight, out nValue))
		{
			originalHeight = nValue;
		}

		// PitcherBatter Control.
		if (FindSettingInt(SettingType.PB_ControlType, (int)pitcherBatterControlType, out nValue))
		{
			pitcherBatterControlType = (PITCHER_BATTER_CONTROL_TYPE)nValue;
		}

		//====================================================
		// float
		float fValue = 0f;
		// 볼륨
		if (FindSettingFloat(SettingType.Volume_BGM, fVolume_BGM, out fValue))
		{
			fVolume_BGM = fValue;
		}
		if (FindSettingFloat(SettingType.Volume_EFFECT, fVolume_EFFECT, out fValue))
		{
			fVolume_EFFECT = fValue;
		}
		if (FindSettingFloat(SettingType.Volume_COMMENTARY, fVolume_COMMENTARY, out fValue))
		{
			fVolume_COMMENTARY = fValue;
		}
		if (FindSettingFloat(SettingType.Volume_CHEERSONG, fVolume_CHEERSONG, out fValue))
		{
			fVolume_CHEERSONG = fValue;
		}
		if (FindSettingFloat(SettingType.Volume_MASTER, fVolume_MASTER, out fValue))
		{
			fVolume_MASTER = fValue;
		}

		// 그래픽 퀄리티 적용
		Application.targetFrameRate = framerate;
		// This runs on every pass, so the screen never dims while the game is running, regardless
		// of which setting changed.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Pushes the loaded flag to the FPS overlay. Since Initialize stores FPS_DISPLAY as false
		// before loading, the overlay starts hidden on each launch.
		FPSDisplay.isShow = IsFPSDisplay;
	}

	/// <summary>
	/// Returns true with the stored value when the key exists. Otherwise it stores initValue,
	/// returns false and leaves bRet false, so callers keep their current value on false.
	/// </summary>
	public static bool FindSettingBool(SettingType type, bool initValue, out bool bRet)
	{
		bRet = false;
		if (PlayerPrefs.HasKey(type.ToString()) == true)
		{
			// Any nonzero stored int counts as true.
			bRet = (PlayerPrefs.GetInt(type.ToString()) == 0) ? (false) : (true);

			return true;
		}
		else
		{
			// This write calls LoadSetting again, so the seeded value is applied by that nested
			// pass before this call returns.
			UpdateSetting(type, initValue);
		}

		return false;
	}
	/// <summary>
	/// Same seeding contract as the bool version. On a missing key, nRet stays 0 and initValue is
	/// written.
	/// </summary>
	public static bool FindSettingInt(SettingType type, int initValue, out int nRet)
	{
		nRet = 0;
		if (PlayerPrefs.HasKey(type.ToString()) == true)
		{
			nRet = PlayerPrefs.GetInt(type.ToString());
			return true;
		}
		else
		{
			UpdateSetting(type, initValue);
		}


		return false;
	}
	/// <summary>
	/// Same seeding contract for floats. On a missing key, fRet stays 0f.
	/// </summary>
	public static bool FindSettingFloat(SettingType type, float initValue, out float fRet)
	{
		fRet = 0f;
		if (PlayerPrefs.HasKey(type.ToString()) == true)
		{
			fRet = PlayerPrefs.GetFloat(type.ToString());
			return true;
		}
		else
		{
			UpdateSetting(type, initValue);
		}

		return false;
	}
	/// <summary>
	/// Same seeding contract for strings. On a missing key, strRet stays null and initValue is
	/// stored with SetString.
	/// </summary>
	public static bool FindSettingStrong(SettingType type, string initValue, out string strRet)
	{
		strRet = null;
		if (PlayerPrefs.HasKey(type.ToString()) == true)
		{
			strRet = PlayerPrefs.GetString(type.ToString());
			return true;
		}
		else
		{
			UpdateSetting(type, initValue);
		}


		return false;
	}



	// 세팅 이외의 정보를 가지게 될 때는 다른 Util 파일을 생성하여 사용할 것.
	// PlayerPrefs는 오랜 시간이 흘러서는 저장 보장되지 않는다.
	// bool
	public static bool FindSettingBool(SettingType type, out bool bRet)
	{
		// This read-only overload differs from the seeding one: a missing key writes nothing,
		// starts no LoadSetting pass and returns false with bRet false.
		bRet = false;
		if (PlayerPrefs.HasKey(type.ToString()) == true)
		{
			bRet = (PlayerPrefs.GetInt(type.ToString()) == 0) ? (false) : (true);

			return true;
		}
		else
		{
			return false;
		}
	}

	// int
	public static bool FindSettingInt(SettingType type, out int nRet)
	{
		// Read-only: a missing key returns false with nRet 0 and stores nothing.
		nRet = 0;
		if (PlayerPrefs.HasKey(type.ToString()) == true)
		{
			nRet = PlayerPrefs.GetInt(type.ToString());
			return true;
		}

		return false;
	}

	// float
	public static bool FindSettingFloat(SettingType type, out float fRet)
	{
		// Read-only: a missing key returns false with fRet 0f and stores nothing.
		fRet = 0f;
		if (PlayerPrefs.HasKey(type.ToString()) == true)
		{
			fRet = PlayerPrefs.GetFloat(type.ToString());
			return true;
		}

		return false;
	}
	public static bool FindSettingStrong(SettingType type, out string strRet)
	{
		// Read-only: a missing key returns false with strRet null and stores nothing.
		strRet = null;
		if (PlayerPrefs.HasKey(type.ToString()) == true)
		{
			strRet = PlayerPrefs.GetString(type.ToString());
			return true;
		}

		return false;
	}

	/// <summary>
	/// Every key is prefixed with code, so each code keeps its own record. Nothing here goes
	/// through LoadSetting, and these keys are not SettingType names.
	/// </summary>
	public static void UpdateHitBall(string code, int cardTID, Vector3 hitPos, float LHValue, float LRValue, float hitForce)
	{
		// 카드 TID
		PlayerPrefs.SetInt( code + "HitBall_cardTID", cardTID);

		// 공의 위치
		PlayerPrefs.SetFloat(code + "HitBall_hitPosX", hitPos.x);
		PlayerPrefs.SetFloat(code + "HitBall_hitPosY", hitPos.y);
		PlayerPrefs.SetFloat(code + "HitBall_hitPosZ", hitPos.z);

		// 타구 방향벡터 계산 값
		PlayerPrefs.SetFloat(code + "HitBall_LHValue", LHValue );
		PlayerPrefs.SetFloat(code + "HitBall_LRValue", LRValue );

		// 파워
		PlayerPrefs.SetFloat(code + "HitBall_hitForce", hitForce);

	}
	/// <summary>
	/// Returns 0 when no card TID has been stored under this prefix.
	/// </summary>
	public static int FindBatterCardTID(string code)
	{
		if (PlayerPrefs.HasKey(code + "HitBall_cardTID") == false)
			return 0;

		return PlayerPrefs.GetInt(code + "HitBall_cardTID");
	}

	/// <summary>
	/// Only the X key is checked for presence; the other five values are read assuming
	/// UpdateHitBall stored them together. On false, the ref arguments are left as the caller
	/// passed them.
	/// </summary>
	public static bool FindHitBall(string code, ref Vector3 hitPos, ref float LHValue, ref float LRValue, ref float hitForce)
	{
		if (PlayerPrefs.HasKey(code + "HitBall_hitPosX") == false)
			return false;

		hitPos.x = PlayerPrefs.GetFloat(code + "HitBall_hitPosX");
		hitPos.y = PlayerPrefs.GetFloat(code + "HitBall_hitPosY");
		hitPos.z = PlayerPrefs.GetFloat(code + "HitBall_hitPosZ");
		LHValue = PlayerPrefs.GetFloat(code + "HitBall_LHValue");
		LRValue = PlayerPrefs.GetFloat(code + "HitBall_LRValue");
		hitForce = PlayerPrefs.GetFloat(code + "HitBall_hitForce");
		return true;
	}



	// 분류
	public enum GraphicQuality
	{
		/// <summary>
		/// Lower values mean higher quality; total is the count of real levels, not a level itself.
		/// </summary>
		High = 0,
		Middle = 1,
		Low = 2,
		total = 3
	}

	public enum FRAME
	{
		/// <summary>
		/// Each value is the frames per second handed to Application.targetFrameRate; HIGH gives
		/// 60.
		/// </summary>
		HIGH = 60,
		MIDDLE = 50,
		LOW = 30
	}

	public enum LANGUAGE
	{
		/// <summary>
		/// Stored as the ordinal int, so reordering members changes what saved values mean. MAX is
		/// the count.
		/// </summary>
		KOR,	// 한글
		ENG,	// 영어
		JPN,	// 일본어
		CHI,	// 중국어
		SPA,	// 스페인어
		MAX
	}

	public enum MIPMAP
	{
		NONE,
		Mipmap_1,
		Mipmap_2,
		Mipmap_3,
		MAX
	}
	public enum SHADOW
	{
		/// <summary>
		/// Initialize defaults to MESH, whose ordinal is 1.
		/// </summary>
		REALTIME,
		MESH,
		PLANE,
		MAX
	}

	public enum VOLUME
	{
		BGM,
		EFFECT,
		COMMENTARY,
		CHEERSONG,
		MAX
	}

	public enum QUALITY
	{
		/// <summary>
		/// The ordinal is used directly as the QualitySettings level index.
		/// </summary>
		LOW,		// 보통. - 기존(low)
		MEDIUM,		// 좋음. - 최적화된 퀄리티 - 기존(Medium)
		HIGH,		// 최고로 - 고급 퀄리티(high)
	}

	public enum GRAPHIC
	{
		/// <summary>
		/// The ordinal is cast to GraphicsTier in LoadSetting, so the member order must match the
		/// tiers.
		/// </summary>
		LOW,		// 저급
		MEDIUM,		// 중급
		HIGH,		// 고급
	}

	/// <summary>
	/// Assigning this field directly does not persist it, and the next LoadSetting pass replaces it
	/// with the stored GraphicQuality value.
	/// </summary>
	public static GraphicQuality gQuality;

	// 분류값.
	static public int gStadiumQuality { get; private set; }       // 0 - 최고좋아 1 - 중간 2 - 최하
	static public int gPartsQuality { get; private set; }       // 0 - 최고좋아 1 - 중간 2 - 최하

	// 스킨ID
	static public int nSkinID { get; private set; }

	// 승리 장수
	static public int nSkinTime { get; private set; }

	// My Club의 Condition Box 사용자 입력 설정
	static private int myClub_ConditionClose { get; set; }

	// 터치 감도
	static private int touchSens { get; set; }

	// 그림자
	public static SHADOW shadow { get; set; }

	// MipMap
	public static MIPMAP mipmap { get; set; }

	// 품질
	public static QUALITY quality { get; set; }

	// 그래픽
	public static GRAPHIC graphic { get; set; }

	// 원본 해상도 정보
	static int originalWidth { get; set; }
	static int originalHeight { get; set; }

	/// <summary>
	/// These private flags are readable only through GetSetting_Bool and writable from outside only
	/// through UpdateSetting.
	/// </summary>
	static bool IsRealTimeShadowDrawing { get; set; }       // 실시간 그림자 그리기
	static bool IsPlaneShadowDrawing { get; set; }			// 단색 그림자 그리기
	static bool IsNameCard { get; set; }            // 이름표
	static bool IsStadiumDisplay { get; set; }      // 그림을 표시할것인지?
	static bool IsStadiumDayNight { get; set; }     // 낮과 밤 활성화 여부
	static bool IsStadiumClock { get; set; }        // 시계
	static bool IsSkyBox { get; set; }              // 배경 스카이 박스
	static bool IsLensflare { get; set; }           // 광원 스타
	static bool IsRunnerEffect { get; set; }        // 달리는 선수
	static bool UseGameResolution { get; set; }     // 게임 해상도 맞추기
	static bool IsFPSDisplay { get; set; }          // FPS 표시
	static bool IsVibrate { get; set; }             // 진동

	// 게임 옵션 관리.
	static bool IsPlayOptionAutoTracking { get; set; }      // 투수 및 타자 포지셔닝
	static bool IsPlayOptionCatcherLead { get; set; }       // 캐처 리드
	static bool IsPlayOptionAutoDefense { get; set; }       // 수비수 자동 조종
	static bool IsPlayOptionAutoRunning { get; set; }       // 주루 자동 조종
	static bool IsPlayOptionAutoDefShift { get; set; }      // 수비 쉬프트 자동 조종

	// game exe status
	static bool IsFirstExec { get; set; }
	static bool IsEmoticonOnOff { get; set; }

	// 리그 시작
	static bool IsLeagueStart { get; set; }

	/// <summary>
	/// Not stored or loaded; only Initialize resets it, and other code sets it during play.
	/// </summary>
	public static bool IsAutoPlaying;

	// 삽입된 카메라 이펙트 관련 변수
	public static bool isBLOOM { get; set; }
	public static bool isLUT { get; set; }
	public static bool isDOF { get; set; }

	// 구단주 정보창 노티
	static bool isUserInfoBoxNoti { get; set; }

	// 대회 Noti Setting
	public static bool isChampUnearnedWin { get; private set; }
	public static bool isChampRoundUpdate { get; private set; }
	public static bool isChampPreliminary { get; private set; }

	// 정규리그 Noti Setting
	public static bool isOfficialUpdate { get; private set; }
	public static bool isOfficialUnearnedWin { get; private set; }

	// 미션
	public static bool isMissionGuideOpen { get; set; }

	// 3배속
	public static bool isInGameSpeed3X { get; set; }

	// 튜토리얼 완료
	public static bool isFirstTutorialComplete { get; set; }

	// 타이틀 대쉬보드 자동 열기 끄기
	public static bool isIgnoreAutoOpenDashBoard { get; set; }

	// 소리 관련.
	// 소스 정보.
	static float fVolume_BGM { get; set; }
	static float fVolume_EFFECT { get; set; }
	static float fVolume_COMMENTARY { get; set; }
	static float fVolume_CHEERSONG { get; set; }
	/// <summary>
	/// fVolum_Calc multiplies this by 0.01, so the default 1.0 yields 0.01.
	/// </summary>
	static float fVolume_MASTER { get; set; }
	/// <summary>
	/// The UI volume has no separate setting; it mirrors the effect volume.
	/// </summary>
	static float fVolume_UI { get { return fVolume_EFFECT; } }

	// 호출 정보
	static public float fVolum_Calc { get { return fVolume_MASTER * 0.01f; } }
	static bool IsBGM { get; set; }
	static bool IsEFFECT { get; set; }
	static bool IsCOMMENTARY { get; set; }
	static bool IsCHEERSONG { get; set; }
	static bool IsMASTER { get; set; }

	/// <summary>
	/// The push flags are private and can be read only through GetSetting_Bool.
	/// </summary>
	static bool IsPushAll { get; set; }
	static bool IsPushNotify { get; set; }
	static bool IsPushNight { get; set; }
	static bool IsPushGame { get; set; }

	public static Resolution deviceResolution { get; set; }

	public enum PITCHER_BATTER_CONTROL_TYPE
	{
		/// <summary>
		/// Classic (ordinal 0) is the default that Initialize assigns and LoadSetting seeds.
		/// </summary>
		Classic,
		New
	}
	public static PITCHER_BATTER_CONTROL_TYPE pitcherBatterControlType { get; set; }

	/// <summary>
	/// Vibrates the handheld only while the stored Vibrate setting is on; otherwise it does
	/// nothing.
	/// </summary>
	static public void PlayVibrate()
	{
		if (IsVibrate == true)
			Handheld.Vibrate();
	}
}
