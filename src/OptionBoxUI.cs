/*
 * Builds a tabbed options popup with five panels: sound, graphic, game option, account and alarm.
 * Each panel is a serializable nested class held in an inspector field of one UIBase. The static
 * Open asks MainUI for the popup and then calls Init, which wires each panel's click callbacks and
 * fixed labels, followed by Apply, which loads current values from GameSetting into every panel
 * and ends on the sound tab. Panel callbacks write changes straight back to GameSetting and, where
 * needed, apply them at once through AppSound, Screen, QualitySettings or the platform SDK.
 * Logging out travels from the account panel's onClickLogOut delegate up to the root class, which
 * hides the popup before calling FieldSDK.Logout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Lorrotix.Platform;

/// <summary>
/// Root popup that owns one instance of each panel class; OnClickTab casts each tab label's array
/// index to Tab, so label_Tabs must be laid out in the same order as the enum.
/// </summary>
public class OptionBoxUI : UIBase
{
    /// <summary>
    /// Text slots 0 to 4 receive the five tab button captions in SetStaticUIs.
    /// </summary>
    [SerializeField] private Unit.UnitStringUI stringUIs;
    [SerializeField] private PopupFrameUI     uiFrame;
    [SerializeField] private SoundUI          uiSound;
    [SerializeField] private GraphicUI        uiGraphic;
    [SerializeField] private GameOptionUI     uiGameOption;
    [SerializeField] private AccountUI        uiAccount;
    [SerializeField] private AlramUI          uiAlram;
    /// <summary>
    /// Element i is drawn as the selected tab when (Tab)i is the tab being shown; any element past
    /// index 4 never matches a Tab value and always gets the unselected color.
    /// </summary>
    [SerializeField] private UILabel[]        label_Tabs;
    
    /// <summary>
    /// Values 0 to 4 follow declaration order and are compared against label_Tabs indices, so
    /// reordering members changes which label lights up.
    /// </summary>
    public enum Tab
    {
        Sound,
        Graphic,
        GameOption,
        Account,
        Alram,
    }

    /// <summary>
    /// One volume row: the slider edits a Volume_* setting, and an on/off flag is stored under the
    /// matching Play_* setting returned by Convert. Apply must run before any interaction, because
    /// it sets the type that every other method switches on.
    /// </summary>
    [Serializable]
    public class SoundItemUI
    {
        public OptionSelectUI uiSelect;
        public Slider         slider;
        public UILabel        label_Value;
        public UISprite       sprite_Sound;
        public UISprite       sprite_Fill;
        public UISprite       sprite_Handle;

        public Action<bool>  onClickAction;
        public Action<float> onValueChange;

        /// <summary>
        /// The Volume_* setting this row edits; it stays at the enum default until Apply assigns
        /// it.
        /// </summary>
        private SettingType type;
        /// <summary>
        /// Cached volume that the label shows as a truncated whole percentage (0.75 shows 75);
        /// while it is zero or below, toggle clicks are ignored.
        /// </summary>
        private float       prevValue = 0f;

        #region constructor

        /// <summary>
        /// Routes the select widget's clicks to OnClickAction; SoundUI.SetSoundItem calls this
        /// before Apply.
        /// </summary>
        public void Init()
        {
            if( null != uiSelect )
            {
                uiSelect.onClickItem = OnClickAction;
            }
        }

        /// <summary>
        /// Stores the type first, because GetValue, GetName and Convert all read it, then caches
        /// the volume, gives the select widget its localized name and stored on flag, and redraws.
        /// </summary>
        public void Apply( int index, SettingType type )
        {
            this.type = type;

            // Must come after the type assignment, otherwise the volume of the previously assigned
            // type would be cached.
            prevValue = GetValue();

            if( null != uiSelect )
            {
                uiSelect.Apply( index, GetName(), GameSetting.GetSetting_Bool( Convert() ) );
            }

            // The redraw uses the stored on/off flag rather than volume > 0, so a row with a saved
            // volume that was switched off is drawn with the off sprites.
            Refresh( GameSetting.GetSetting_Bool( Convert() ) );

            if( null != slider )
            {
                // Attached after Refresh has placed the slider, so that initial placement happens
                // before this handler is listening.
                slider.onValueChanged.AddListener( OnValueChange );
            }
        }

        #endregion constructor

        #region private

        // 가공된 정보 갱신
        private void Refresh( bool isOn )
        {
            // The slider and label always show prevValue, whatever isOn is; isOn only chooses
            // sprites, the icon tint and the select state below.
            UIUtil.SetSlider( slider, prevValue );
            // The cast truncates rather than rounds: 0.456 becomes 45.6 and is shown as 45.
            UIUtil.SetText( label_Value, ((int)(prevValue * 100)).ToString() );

            string fillPath;
            string numPath;
            // The master row uses its own pair of bar sprites and every other row shares a second
            // pair; the first name of each pair is drawn when on and the second when off.
            fillPath = ( type == SettingType.Volume_MASTER )?"OPTION_BAR_004":"OPTION_BAR_002";
            numPath  = ( type == SettingType.Volume_MASTER )?"OPTION_BAR_005":"OPTION_BAR_003";

            // Handle, fill and icon each switch between an on sprite and an off sprite taken from
            // the "Option" atlas.
            UIUtil.SetImage( sprite_Handle, UIUtil.GetAtlas( "Option" ), (isOn == false)?"OPTION_BTN_002":"OPTION_BTN_001" );
            UIUtil.SetImage( sprite_Fill  , UIUtil.GetAtlas( "Option" ), (isOn == false)?numPath: fillPath );
            UIUtil.SetImage( sprite_Sound , UIUtil.GetAtlas( "Option" ), (isOn == false)?"OPTION_ICON_002":"OPTION_ICON_001" );

            if( null != sprite_Sound )
            {
                // The icon tint follows the same flag: COLOR_1 when on and COLOR_2 when off.
                ColorUnitUtility.SetColorUnit( sprite_Sound, (isOn == true)?ColorUnit.State.COLOR_1:ColorUnit.State.COLOR_2 );
            }

            if( null != uiSelect )
            {
                uiSelect.OnSelect( isOn );
            }
        }

        /// <summary>
        /// Maps each of the five volume types to its string table entry; any other type returns an
        /// empty name.
        /// </summary>
        private string GetName()
        {
            switch( type )
            {
                case SettingType.Volume_BGM:        return Manage.Utility.GetString( 909009 );
                case SettingType.Volume_EFFECT:     return Manage.Utility.GetString( 909010 );
                case SettingType.Volume_COMMENTARY: return Manage.Utility.GetString( 909051 );
                case SettingType.Volume_CHEERSONG:  return Manage.Utility.GetString( 909011 );
                case SettingType.Volume_MASTER:     return Manage.Utility.GetString( 909008 );
            }
            
            return string.Empty;
        }

        // 현재 값 얻기
        private float GetValue()
        {
            return GameSetting.GetSetting_Float( type );
        }

        // 토글 버튼
        private void OnClickAction( bool isOn )
        {
            // While the volume is zero or below, a toggle click returns here without saving,
            // applying sound or redrawing, so a row muted from the slider is not switched on by
            // the toggle.
            if( prevValue <= 0.0f )
            {
                return;
            }

            // The flag is saved under the Play_* key first, so OnApplySound reads the updated
            // state before Refresh redraws the row with isOn.
            GameSetting.UpdateSetting( Convert(), isOn );
            OnApplySound();

            Refresh( isOn );
        }

        // value 변화값 var
        private void OnValueChange( float value )
        {
            // A slider drag saves both the volume and a derived on flag: dragging to 0.3 stores
            // 0.3 and on, dragging to 0 stores 0 and off, so dragging up from zero switches the
            // row back on.
            prevValue = value;

            GameSetting.UpdateSetting( type, value );

            // 사운드 온/오프의 온/오프 설정
            GameSetting.UpdateSetting( Convert(), ( 0.0f < prevValue ) ? true : false );

            // Only the BGM, effect and master rows push changes to AppSound here; commentary and
            // cheer song values are saved without an immediate apply call.
            OnApplySound();

            Refresh( ( 0.0f < prevValue ) );
        }

        //  볼륨 세팅 타입을 플레이 세팅타입으로 변환
        private SettingType Convert()
        {
            // Pairs each Volume_* type with its Play_* switch; an unmapped type returns
            // SettingType_Max.
            switch( type )
            {
                case SettingType.Volume_BGM:        return SettingType.Play_BGM;
                case SettingType.Volume_EFFECT:     return SettingType.Play_EFFECT;
                case SettingType.Volume_COMMENTARY: return SettingType.Play_COMMENTARY;
                case SettingType.Volume_CHEERSONG:  return SettingType.Play_CHEERSONG;
                case SettingType.Volume_MASTER:     return SettingType.Play_MASTER;
            }
            
            return SettingType.SettingType_Max;
        }

        // 변경될 사운드 적용
        private void OnApplySound()
        {
            // Chooses the AppSound refresh matching this row; master triggers the full ApplySound,
            // and the other types fall through with no call.
            switch( type )
            {
                case SettingType.Volume_BGM    : AppSound.ApplyBGMVolume();     break;
                case SettingType.Volume_EFFECT : AppSound.ApplyUIVolume();      break;
                case SettingType.Volume_MASTER : AppSound.ApplySound();         break;
            }
        }

        #endregion private
    }

    /// <summary>
    /// Sound tab: five volume rows, two commentary selectors and a scroll view made of contents
    /// inside viewport.
    /// </summary>
    [Serializable]
    public class SoundUI
    {
        public Unit.UnitStringUI stringUIs;
        public SoundItemUI       uiMaster;
        public SoundItemUI       uiBGM;
        public SoundItemUI       uiEffect;
        public SoundItemUI       uiCheering;
        public SoundItemUI       uiCaster;
        public RectTransform     contents;
        public RectTransform     viewport;
        public OptionCommentaryUI uiAction;
        public OptionCommentaryUI uiHighlight;
        public GameObject        go_This;

        #region constructor

        /// <summary>
        /// Both commentary selectors report their position through OnUpdatePosition, so the scroll
        /// view can follow an entry that falls below the visible area.
        /// </summary>
        public void Init()
        {
            if( null != uiAction )
            {
                uiAction.Init();
                uiAction.onUpdateScroll = OnUpdatePosition;
            }

            if( null != uiHighlight )
            {
                uiHighlight.Init();
                uiHighlight.onUpdateScroll = OnUpdatePosition;
            }

            SetStaticUIs();
        }

        /// <summary>
        /// Indices 0 to 4 give each row its position within the list of select widgets; the master
        /// row is first.
        /// </summary>
        public void Apply()
        {
            // SetSoundItem calls Init and then Apply on each row, so every Apply on this panel
            // subscribes the slider listeners again.
            SetSoundItem( uiMaster   , 0, SettingType.Volume_MASTER );
            SetSoundItem( uiBGM      , 1, SettingType.Volume_BGM );
            SetSoundItem( uiEffect   , 2, SettingType.Volume_EFFECT );
            SetSoundItem( uiCheering , 3, SettingType.Volume_CHEERSONG );
            SetSoundItem( uiCaster   , 4, SettingType.Volume_COMMENTARY );

            SetAction();
            SetHighlight();
        }

        private void SetStaticUIs()
        {
            Unit.UnitStringUI.Set( stringUIs, 0, 909007 ); // 주요 소리 설정
            Unit.UnitStringUI.Set( stringUIs, 1, 909053 ); // 경기 중계 선택
            Unit.UnitStringUI.Set( stringUIs, 2, 909054 ); // 하이라이트 선택
        }

        private void SetSoundItem( SoundItemUI ui, int index, SettingType type )
        {
            if( null == ui )
            {
                return;
            }

            ui.Init();
            ui.Apply( index, type );
        }

        private void SetAction()
        {
            if( null != uiAction )
            {
                uiAction.Apply( true );
            }
        }

        private void SetHighlight()
        {
            if( null != uiHighlight )
            {
                uiHighlight.Apply( false );
            }
        }


        /// <summary>
        /// Scrolls only when pos.y is below the bottom edge of the viewport. Example: viewport
        /// height 400, pos.y -500, countRate 1 gives yMove = -500 + 400 = -100, so contents moves
        /// up by 100; with countRate 1.2, yMove = -600 + 400 = -200.
        /// </summary>
        private void OnUpdatePosition( Vector2 pos, float countRate )
        {
            if( pos.y < -viewport.sizeDelta.y )
            {
                // 스크롤영역을 벗어났다면 스크롤을 갱신해준다
                float yMove = pos.y * countRate + viewport.sizeDelta.y;

                // Subtracting a negative yMove raises anchoredPosition.y, which lifts the contents
                // so the reported entry moves back toward the visible area.
                contents.anchoredPosition = new Vector2( contents.anchoredPosition.x, contents.anchoredPosition.y - yMove );

                // 컨텐츠 사이즈 갱신
                LayoutRebuilder.ForceRebuildLayoutImmediate( contents );
                // The layout rebuild and canvas update make the new position and size take effect
                // in this frame rather than on the next layout pass.
                Canvas.ForceUpdateCanvases();
            }
        }

        /// <summary>
        /// When the tab is shown, contents is scrolled back to the top (local y 0) and both
        /// commentary selectors close their sub lists; hiding the tab changes only the game object.
        /// </summary>
        public void SetActive( bool isActive )
        {
            UIUtil.SetActive( go_This, isActive );

            if( true == isActive && null != contents )
            {
                contents.localPosition = new Vector3( contents.localPosition.x, 0, contents.localPosition.z );
            }

            if( true == isActive && null != uiAction )
            {
                uiAction.SetActiveSub( false );
            }

            if( true == isActive && null != uiHighlight )
            {
                uiHighlight.SetActiveSub( false );
            }
        }

        #endregion constructor
    }

    /// <summary>
    /// Graphic tab: a resolution toggle, an FPS row that SetFPS hides, a label showing the screen
    /// size and a quality dropdown.
    /// </summary>
    [Serializable]
    public class GraphicUI
    {
        public Unit.UnitStringUI stringUIs;
        public OptionSelectUI    uiResolution;
        public OptionSelectUI    uiFPS;
        public UILabel           label_Resolution;
        public DropdownEx         dropdowm_GraphicQuality;
        public GameObject        go_This;

        #region constructor

        /// <summary>
        /// Only the resolution row is given a click handler here; the quality dropdown gets its
        /// listener in SetGraphicQuality during Apply.
        /// </summary>
        public void Init()
        {
            if( null != uiResolution )
            {
                uiResolution.onClickItem = OnResolution;
            }

            SetStaticUIs();
        }

        public void Apply()
        {
            SetStaticUIs();

            SetResolution();

            SetFPS();

            SetGraphicQuality();
        }

        private void SetStaticUIs()
        {
            Unit.UnitStringUI.Set( stringUIs, 0, 909014 );  // 화면 크기 설정
            Unit.UnitStringUI.Set( stringUIs, 1, 909018 );  // 화면 갱신 (FPS)
            Unit.UnitStringUI.Set( stringUIs, 2, 909062 );  // 그래픽 설정
        }

        private void SetResolution()
        {
            // Shows the current Screen.width and Screen.height through the format string before
            // the null check, so the label updates even when there is no resolution row.
            UIUtil.SetText( label_Resolution, Manage.Utility.GetStringFormat( 909012, Screen.width.ToString(), Screen.height.ToString() ) );

            if( null == uiResolution )
            {
                return;
            }

            uiResolution.Apply( -1, Manage.Utility.GetString( 909013 ), GameSetting.GetSetting_Bool( SettingType.GameResolution ) );
        }

        private void SetFPS()
        {
            // Hides the FPS row on every Apply.
            UIUtil.SetActive( uiFPS, false );
        }

        // 그래픽 품질 드롭 다운 설정
        private void SetGraphicQuality()
        {
            if( null == dropdowm_GraphicQuality )
            {
                return;
            }

            // Options are added in order, so dropdown indices 0, 1 and 2 match the stored quality
            // value cast to int, and OnGraphicQuality writes the chosen index back directly.
            List<string> options = new List<string>();

            options.Add( Manage.Utility.GetString( 909015 ) );
            options.Add( Manage.Utility.GetString( 909016 ) );
            options.Add( Manage.Utility.GetString( 909017 ) );

            dropdowm_GraphicQuality.ClearOptions( );
            dropdowm_GraphicQuality.AddOptions( options );

            // The listener is added on each Apply, before the stored quality is assigned to the
            // dropdown value.
            dropdowm_GraphicQuality.onValueChanged.AddListener( OnGraphicQuality );
            dropdowm_GraphicQuality.value = (int)GameSetting.GetSetting_Quality( SettingType.GraphicQuality );
        }

        private void OnResolution( bool isOn )
        {
            if( true == isOn )
            {
                // Keeps the current aspect ratio at a height of 720 with integer math, multiplying
                // before dividing: a 2400x1080 screen gives 2400*720/1080 = 1600, so 1600x720.
                int resWidth  = Screen.width * 720 / Screen.height;
                int resHeight = 720;

                Screen.SetResolution( resWidth, resHeight, true );
                GameSetting.UpdateSetting( SettingType.GameResolution, true );
            }
            else
            {
                // Turning the option off restores the size saved under OriginalWidth and
                // OriginalHeight; both calls request fullscreen.
                int resWidth  = GameSetting.GetSetting_Int( SettingType.OriginalWidth );
                int resHeight = GameSetting.GetSetting_Int( SettingType.OriginalHeight );

                Screen.SetResolution( resWidth, resHeight, true );
                GameSetting.UpdateSetting( SettingType.GameResolution, false );
            }

            // The label is rewritten here from Screen.currentResolution, not from Screen.width and
            // Screen.height as SetResolution uses.
            Canvas.ForceUpdateCanvases();

            UIUtil.SetText( label_Resolution, Manage.Utility.GetStringFormat( 909012, Screen.currentResolution.width.ToString(), Screen.currentResolution.height.ToString() ) );

            if( null != uiResolution )
            {
                uiResolution.OnSelect( isOn );
            }
        }

        private void OnFPS( bool isOn )
        {
            // Saves the FPS display flag and mirrors it on the FPS row.
            GameSetting.UpdateSetting( SettingType.FPS_DISPLAY, isOn );

            if( null != uiFPS )
            {
                uiFPS.OnSelect( isOn );
            }
        }

        /// <summary>
        /// The dropdown index is saved and also passed to QualitySettings as the quality level,
        /// with expensive changes applied immediately.
        /// </summary>
        private void OnGraphicQuality( int value )
        {
            GameSetting.UpdateSetting( SettingType.GraphicQuality, value );

            QualitySettings.SetQualityLevel( value, true );
        }

        #endregion constructor

        public void SetActive( bool isActive )
        {
            UIUtil.SetActive( go_This, isActive );
        }
    }

    /// <summary>
    /// Game option tab: auto defense, auto running and vibrate toggles, plus a pair of toggles that
    /// choose the in-game control layout stored in PB_ControlType.
    /// </summary>
    [Serializable]
    public class GameOptionUI
    {
        public Unit.UnitStringUI stringUIs;
        public OptionSelectUI    uiAutoThrow;
        public OptionSelectUI    uiAutoRun;
        public OptionSelectUI    uiVibrate;
        public Toggle[]          toggle_InGameUIs;
        public UILabel           label_InGameUIDesc;
        public UISprite          sprite_InGameUIDesc;
        public GameObject        go_This;

        #region constructor

        /// <summary>
        /// Each select row saves its own setting when clicked. Toggle 0 drives the layout through
        /// OnV1, and toggle 1's component is disabled, so toggle_InGameUIs needs at least two
        /// entries.
        /// </summary>
        public void Init()
        {
            if( null != uiAutoThrow )
            {
                uiAutoThrow.onClickItem = OnAutoThrow;
            }

            if( null != uiAutoRun )
            {
                uiAutoRun.onClickItem = OnAutoRun;
            }

            if( null != uiVibrate )
            {
                uiVibrate.onClickItem = OnVibrate;
            }

            if( null != toggle_InGameUIs[0] )
            {
                toggle_InGameUIs[0].onValueChanged.AddListener( OnV1 );
            }
            if( null != toggle_InGameUIs[1] )
            {
                toggle_InGameUIs[1].enabled = false;
            }

            Unit.UnitStringUI.Set( stringUIs, 0, 909022 );  // 자동 방어
            Unit.UnitStringUI.Set( stringUIs, 1, 909023 );  // 자동 이동
            Unit.UnitStringUI.Set( stringUIs, 2, 909024 );  // 인게임 UI
        }

        public void Apply()
        {
            SetAutoThrow();

            SetAutoRun();

            SetVibrate();

            SetInGameUIs();
        }

        private void SetAutoThrow()
        {
            if( null != uiAutoThrow )
            {
                uiAutoThrow.Apply( -1, Manage.Utility.GetString( 909019 ), GameSetting.GetSetting_Bool( SettingType.PlayOptionAutoDefense ) );
            }
        }

        private void SetAutoRun()
        {
            if( null != uiAutoRun )
            {
                uiAutoRun.Apply( -1, Manage.Utility.GetString( 909020 ), GameSetting.GetSetting_Bool( SettingType.PlayOptionAutoRunning ) );
            }
        }

        private void SetVibrate()
        {
            if( null != uiVibrate )
            {
                uiVibrate.Apply( -1, Manage.Utility.GetString( 909021 ), GameSetting.GetSetting_Bool( SettingType.Vibrate ) );
            }
        }

        /// <summary>
        /// Toggle 0 is disabled while Match.Instance.gameMgr is non-null and enabled otherwise, so
        /// the layout choice is locked while that manager exists.
        /// </summary>
        private void SetInGameUIs()
        {
            if( null != Match.Instance.gameMgr )
            {
                UIUtil.SetToggleEnabled( toggle_InGameUIs[0], false );
            }
            else
            {
                UIUtil.SetToggleEnabled( toggle_InGameUIs[0], true );
            }

            // Any control type other than 1 counts as the first layout: 0 gives true, 1 gives
            // false and 2 gives true.
            bool isFirstLayout = ( GameSetting.GetSetting_Int( SettingType.PB_ControlType ) != 1 );

            // The toggle state and the description graphics are both set from the same flag, so
            // they agree when the panel opens.
            SetInGameToggleOn( 0, isFirstLayout );
            SetInGameGraphics( isFirstLayout );
        }

        // 인게임 UI 종류 설정
        private void SetInGameToggleOn( int index, bool isOn )
        {
            // An index at or past the end of the array is ignored instead of throwing.
            if( toggle_InGameUIs.Length <= index )
            {
                return;
            }

            toggle_InGameUIs[index].isOn = isOn;
        }

        // 인게임 UI 종류 설정
        private void SetInGameToggleColor( int index, bool isOn )
        {
            if( toggle_InGameUIs.Length <= index )
            {
                return;
            }

            // The toggle graphic is tinted COLOR_4 when on and COLOR_5 when off.
            ColorSetterUtil.SetColorSetter_Graphics( toggle_InGameUIs[index], (isOn == false)?ColorSetter.State.COLOR_5:ColorSetter.State.COLOR_4 );
        }

        private void SetInGameGraphics( bool isV1On )
        {
            SetInGameToggleColor( 0, isV1On );
            // Text and preview image switch as a pair between the two layout descriptions.
            UIUtil.SetText( label_InGameUIDesc, (isV1On == true)?909025:909026 );
            UIUtil.SetImage( sprite_InGameUIDesc, UIUtil.GetAtlas( "Option" ), (isV1On == true)?"OPTION_DUMMY_IMG_001":"OPTION_DUMMY_IMG_002" );
        }

        /// <summary>
        /// Saves auto defense and then mirrors the new state on its row; the auto run and vibrate
        /// handlers follow the same save-then-select order.
        /// </summary>
        private void OnAutoThrow( bool isOn )
        {
            GameSetting.UpdateSetting( SettingType.PlayOptionAutoDefense, isOn );

            if( null != uiAutoThrow )
            {
                uiAutoThrow.OnSelect( isOn );
            }
        }

        private void OnAutoRun( bool isOn )
        {
            GameSetting.UpdateSetting( SettingType.PlayOptionAutoRunning, isOn );

            if( null != uiAutoRun )
            {
                uiAutoRun.OnSelect( isOn );
            }
        }

        private void OnVibrate( bool isOn )
        {
            GameSetting.UpdateSetting( SettingType.Vibrate, isOn );

            if( null != uiVibrate )
            {
                uiVibrate.OnSelect( isOn );
            }
        }

        /// <summary>
        /// On stores control type 0 and off stores 1, the reverse of the test in SetInGameUIs, so
        /// reopening the panel shows the same toggle state.
        /// </summary>
        private void OnV1( bool isOn )
        {
            // 설정값 갱신
            GameSetting.UpdateSetting( SettingType.PB_ControlType, ( isOn == true )?0:1 );

            // 그래픽 처리
            SetInGameGraphics( isOn );
        }

        /// <summary>
        /// Mirror of OnV1 for the second toggle: on stores 1, and the graphics are drawn for the
        /// opposite of isOn.
        /// </summary>
        private void OnV2( bool isOn )
        {
            // 설정값 갱신
            GameSetting.UpdateSetting( SettingType.PB_ControlType, ( isOn == false )?0:1 );

            // 그래픽 처리
            SetInGameGraphics( !isOn );
        }

        #endregion constructor

        public void SetActive( bool isActive )
        {
            UIUtil.SetActive( go_This, isActive );
        }

    }

    /// <summary>
    /// Account tab: shows the player ID and game version, and offers support, policy, help, ID
    /// copy, logout and account-link actions.
    /// </summary>
    [Serializable]
    public class AccountUI
    {
        public Unit.UnitStringUI      stringUIs;
        public UILabel          label_PID;
        public UILabel          label_GameVersion;
        public UIButton         button_FaceBook;
        public UIColorGroup     colorGroup_FaceBook;
        public UIButton         button_GooglePlay;
        public UIColorGroup     colorGroup_GooglePlay;
        public UIButton         button_LogOut;
        public UIButton[]       buttons;
        public GameObject       go_This;
        public Action           onClickLogOut;

        #region constructor

        /// <summary>
        /// buttons needs at least five entries; indices 0 to 4 are bound to the actions named in
        /// the comments below.
        /// </summary>
        public void Init()
        {
            // 고객센터
            UIUtil.SetButtonAction( buttons[0], OnClickCS );

            // 개인정보 취급 방침
            UIUtil.SetButtonAction( buttons[1], OnClickManagePolicy );

            // 이용약관
            UIUtil.SetButtonAction( buttons[2], OnClickPersonalInformation );

            // 게임설명
            UIUtil.SetButtonAction( buttons[3], OnClickHelp );

            // 아이디 복사
            UIUtil.SetButtonAction( buttons[4], OnClickCopyPID );

            // 로그아웃
            UIUtil.SetButtonAction( button_LogOut , OnClickLogOut );

            // 페이스북
            UIUtil.SetButtonAction( button_FaceBook, OnClickFaceBook );

            // Goole Play 연동
            UIUtil.SetButtonAction( button_GooglePlay, OnClickGooglePlay );

            SetStaticUIs();
        }

        public void Apply()
        {
            SetAccount();

            SetGameVersion();
        }

        private void SetStaticUIs()
        {
            Unit.UnitStringUI.Set( stringUIs, 0, 909028 );
            Unit.UnitStringUI.Set( stringUIs, 1, 909029 );
            Unit.UnitStringUI.Set( stringUIs, 2, 909034 );
            Unit.UnitStringUI.Set( stringUIs, 3, 909035 );
            Unit.UnitStringUI.Set( stringUIs, 4, 909036 );
            Unit.UnitStringUI.Set( stringUIs, 5, 909030 );
            Unit.UnitStringUI.Set( stringUIs, 6, 909032 );
            Unit.UnitStringUI.Set( stringUIs, 7, 909037 );
        }

        private void SetPID( GPUser user )
        {
            UIUtil.SetText( label_PID, Manage.Utility.GetStringFormat( 909027, user.platformUID ) );
        }

        /// <summary>
        /// Shows the ID, then disables logout and both link buttons and paints both link color
        /// groups as not joined, whatever provider the user has.
        /// </summary>
        private void SetAccount()
        {
            GPUser user = Lorrotix.Platform.GPSDK.getUser();

            SetPID( user );

            // 계정 연동 상태 설정
            UIUtil.SetButtonEnabled( button_LogOut  , false );
            UIUtil.SetButtonEnabled( button_FaceBook, false );
            UIUtil.SetButtonEnabled( button_GooglePlay, false );

            SetPlatformButtonState( button_FaceBook, colorGroup_FaceBook, false );
            SetPlatformButtonState( button_GooglePlay, colorGroup_GooglePlay, false );
        }

        private void SetGameVersion()
        {
            // Shows gameVersion exactly as configured; the newline-stripping and platform suffix
            // in GetGameVersion are not applied here.
            UIUtil.SetText( label_GameVersion, Manage.Utility.GetStringFormat( 909038, AppConfig.appConfigData.gameVersion ) );
        }

        // 계정 연동 상태 버튼 이미지 설정
        private void SetPlatformButtonState( UIButton button, UIColorGroup colorGroup, bool isJoin )
        {
            // Only the color group is updated; a null group leaves the button untouched.
            if(null == colorGroup) return;

            colorGroup.Set( (isJoin == true)?ColorUnit.State.COLOR_1:ColorUnit.State.COLOR_2 );
        }

        // 아이디 복사
        private void OnClickCopyPID()
        {
            // Copies platformUID to the system clipboard through GUIUtility.systemCopyBuffer.
            GPUser user = GPSDK.getUser();

            // 클립보드에 복사
            GUIUtility.systemCopyBuffer = user.platformUID;
        }

        // 로그아웃
        private void OnClickLogOut()
        {
            // Only an Ok answer runs onClickLogOut, which the root sets to close the popup and log
            // out; Cancel closes the dialog and nothing else happens.
            MessageBoxUI.Open( MsgType.OkCancel, delegate( MsgID msgID )
            {
                if( msgID == MsgID.Ok )
                {
                    if( null != onClickLogOut )
                    {
                        onClickLogOut.Invoke();
                    }
                }
            }, Manage.Utility.GetString(909049), null, null, null, null );
        }

        // 구글 연동
        private void OnClickGooglePlay()
        {
            // When provider equals "4" the account counts as already linked, and the user is
            // offered a logout through the same confirmation as OnClickLogOut; otherwise
            // LoginForLink runs with type 1 and calls RefreshInterconnect afterwards.
            GPUser user = GPSDK.getUser();

            // 이미 연동된 계정이면
            if( user.provider.Equals( "4" ) == true )
            {
                MessageBoxUI.Open( MsgType.OkCancel, delegate( MsgID msgID )
                {
                    if( msgID == MsgID.Ok )
                    {
                        OnClickLogOut();
                    }
                }, Manage.Utility.GetString(909049), null, null, null, null );
            }
            else
            {
                // 계정 연동
                FieldSDK.LoginForLink( 1, true, RefreshInterconnect );
            }
        }

        // 페이스북 연동
        private void OnClickFaceBook()
        {
            // Same flow as OnClickGooglePlay, but it checks provider "3" and requests link type 0.
            GPUser user = GPSDK.getUser();

            // 이미 연동된 계정이면
            if( user.provider.Equals( "3" ) == true )
            {
                MessageBoxUI.Open( MsgType.OkCancel, delegate( MsgID msgID )
                {
                    if( msgID == MsgID.Ok )
                    {
                        OnClickLogOut();
                    }
                }, Manage.Utility.GetString(909049), null, null, null, null );
            }
            else
            {
                // 계정 연동
                FieldSDK.LoginForLink( 0, true, RefreshInterconnect );
            }
        }

        // 고객센터
        private void OnClickCS()
        {
            GPSDK.ShowSupportView();
        }

        // 개인 정보 취급 방침
        private void OnClickManagePolicy()
        {
            // Policy, terms and help each open an Ok-only message box for a fixed string table
            // entry.
            MessageBoxUI.Open( MsgType.Ok, 909059 );
        }

        // 이용약관
        private void OnClickPersonalInformation()
        {
            MessageBoxUI.Open( MsgType.Ok, 909060 );
        }

        // 게임설명
        private void OnClickHelp()
        {
            MessageBoxUI.Open( MsgType.Ok, 909061 );
        }

        private void RefreshInterconnect()
        {
            // Callback after a link attempt: writes the user's provider, IDs and emails to the SDK
            // log, then redraws the account section.
            GPUser user = GPSDK.getUser();

            GPSDK.PushLog("[RefreshInterconnect] user.provider : " + user.provider );
            GPSDK.PushLog("[RefreshInterconnect] user.email : " + user.email );
            GPSDK.PushLog("[RefreshInterconnect] user.uid : " + user.uid );
            GPSDK.PushLog("[RefreshInterconnect] user.provider : " + user.provider );
            GPSDK.PushLog("[RefreshInterconnect] user.platformUID : " + user.platformUID );
            GPSDK.PushLog("[RefreshInterconnect] user.googlePlayID : " + user.googlePlayID );
            GPSDK.PushLog("[RefreshInterconnect] user.facebookID : " + user.facebookID );
            GPSDK.PushLog("[RefreshInterconnect] user.googlePlusID : " + user.googlePlusID );
            GPSDK.PushLog("[RefreshInterconnect] user.facebookEmail : " + user.facebookEmail );
            GPSDK.PushLog("[RefreshInterconnect] user.googlePlusEmail : " + user.googlePlusEmail );

            // 설정 화면 계정 정보 갱신
            SetAccount();
        }

        // 버전 확인
        private string GetGameVersion()
        {
            // 단말별 버전 정보
            string version = null;
            // The platform suffix comes from aosVersion when GPSDK reports a Google Play build,
            // and from oneVersion otherwise.
            if(true == GPSDK.isGooglePlayBuild) {
                version = AppConfig.appConfigData.aosVersion;
            } else {
                version = AppConfig.appConfigData.oneVersion;
            }

            string gameVersion = AppConfig.appConfigData.gameVersion;

            // \n, \r, \t 제거
            gameVersion = gameVersion.Replace("\n", string.Empty);
            gameVersion = gameVersion.Replace("\r", string.Empty);
            gameVersion = gameVersion.Replace("\t", string.Empty);
            version = version.Replace("\n", string.Empty).Replace("\r", string.Empty);
            // Result is gameVersion with newline, carriage return and tab removed, followed by the
            // platform version in parentheses with newline and carriage return removed; for
            // example "A\n" and "B" give "A(B)".
            return gameVersion + "(" + version + ")";

        }

        #endregion constructor

        public void SetActive( bool isActive )
        {
            UIUtil.SetActive( go_This, isActive );
        }
    }

    /// <summary>
    /// Alarm tab: two push rows backed by settings and the SDK, plus four game notification rows
    /// that only change their own visuals.
    /// </summary>
    [Serializable]
    public class AlramUI
    {
        public Unit.UnitStringUI stringUIs;

        [Header("PUSH")]
        public OptionSelectUI    uiAllPush;
        public OptionSelectUI    uiNightPush;

        [Header("GAME")]
        public OptionSelectUI    uiAllGame;
        public OptionSelectUI    uiAuction;
        public OptionSelectUI    uiChampionship;
        public OptionSelectUI    uiToday;

        public GameObject        go_This;

        #region constructor

        /// <summary>
        /// Each row's click goes to a handler that mirrors the new state on that row; only the two
        /// push handlers also save a setting.
        /// </summary>
        public void Init()
        {
            // Push 전체 알림
            if( null != uiAllPush )
            {
                uiAllPush.onClickItem = OnAllPush;
            }

            // Push 야간 알림
            if( null != uiNightPush )
            {
                uiNightPush.onClickItem = OnNightPush;
            }

            // 게임 전체 알림
            if( null != uiAllGame )
            {
                uiAllGame.onClickItem = OnAllGame;
            }

            // 공개 경매
            if( null != uiAuction )
            {
                uiAuction.onClickItem = OnAuction;
            }

            // 단일 경기
            if( null != uiChampionship )
            {
                uiChampionship.onClickItem = OnChampionship;
            }

            // 오늘의 경기
            if( null != uiToday )
            {
                uiToday.onClickItem = OnToday;
            }

            SetStaticUIs();
        }

        /// <summary>
        /// Push rows show the stored PushAll and PushNight values, while the four game rows always
        /// open as off; row indices start again at 0 under the GAME header.
        /// </summary>
        public void Apply()
        {
            SetSelectUI( uiAllPush,    0, Manage.Utility.GetString( 909040 ), GameSetting.GetSetting_Bool( SettingType.PushAll ) );
            SetSelectUI( uiNightPush,  1, Manage.Utility.GetString( 909041 ), GameSetting.GetSetting_Bool( SettingType.PushNight ) );
            SetSelectUI( uiAllGame,    0, Manage.Utility.GetString( 909043 ), false );
            SetSelectUI( uiAuction,    1, Manage.Utility.GetString( 909044 ), false );
            SetSelectUI( uiChampionship,   2, Manage.Utility.GetString( 909045 ), false );
            SetSelectUI( uiToday,   3, Manage.Utility.GetString( 909046 ), false );
        }

        private void SetStaticUIs()
        {
            Unit.UnitStringUI.Set( stringUIs, 0, 909039 );
            Unit.UnitStringUI.Set( stringUIs, 1, 909042 );
            Unit.UnitStringUI.Set( stringUIs, 2, 909047 );
            Unit.UnitStringUI.Set( stringUIs, 3, 909048 );
            // Slot 4 gets a literal text instead of a string table ID.
            Unit.UnitStringUI.Set( stringUIs, 4, "추가 개발 항목입니다" );
        }

        private void SetSelectUI( OptionSelectUI ui, int index, string name, bool isOn )
        {
            if( null == ui )
            {
                return;
            }

            ui.Apply( index, name, isOn );
        }

        private void RefreshPush()
        {
        }

        private void RefreshGame()
        {
        }

        /// <summary>
        /// Reports consent to the SDK, saves it, and redraws the row; turning all push on also
        /// turns night push on, while turning it off leaves night push as it was.
        /// </summary>
        private void OnAllPush( bool isOn )
        {
            Lorrotix.Platform.GPSDK.AgreePushNotification( isOn );
            GameSetting.UpdateSetting( SettingType.PushAll, isOn );

            if( null != uiAllPush )
            {
                uiAllPush.OnSelect( isOn );
            }

            if( true == isOn )
            {
                OnNightPush( isOn );
            }
        }

        /// <summary>
        /// Reports night push consent to the SDK and saves PushNight before redrawing the row.
        /// </summary>
        private void OnNightPush( bool isOn )
        {
            Lorrotix.Platform.GPSDK.AgreeNightPushNotification( isOn );
            GameSetting.UpdateSetting( SettingType.PushNight, isOn );

            if( null != uiNightPush )
            {
                uiNightPush.OnSelect( isOn );
            }
        }

        /// <summary>
        /// Changes visuals only; turning it on marks the auction, championship and today rows on,
        /// and turning it off leaves them unchanged.
        /// </summary>
        private void OnAllGame( bool isOn )
        {
            if( null != uiAllGame )
            {
                uiAllGame.OnSelect( isOn );
            }

            if( true == isOn )
            {
                OnAuction( true );
                OnChampionship( true );
                OnToday( true );
            }
        }

        private void OnAuction( bool isOn )
        {
            if( null != uiAuction )
            {
                uiAuction.OnSelect( isOn );
            }
        }

        private void OnChampionship( bool isOn )
        {
            if( null != uiChampionship )
            {
                uiChampionship.OnSelect( isOn );
            }
        }

        private void OnToday( bool isOn )
        {
            if( null != uiToday )
            {
                uiToday.OnSelect( isOn );
            }
        }

        public void SetActive( bool isActive )
        {
            UIUtil.SetActive( go_This, isActive );
        }

        #endregion constructor
    }

    #region behaviours

    /// <summary>
    /// The popup is created or fetched through MainUI with a resource built from rescTID; Init and
    /// Apply run only when MainUI returns an instance, and a null result is passed back to the
    /// caller.
    /// </summary>
    public static OptionBoxUI Open( int rescTID )
    {
        OptionBoxUI newUI = MainUI.ActiveUI<OptionBoxUI>( UI.OptionBoxUI, new UIResc(rescTID), 950, isActive:true );
        if(null != newUI)
        {
            newUI.Init();
            newUI.Apply();
        }

        return newUI;
    }

    public static bool IsActive()
    {
        OptionBoxUI ui = MainUI.GetUI<OptionBoxUI>(UI.OptionBoxUI);
        // Reports true only when the popup exists and its isActive is set.
        return (null != ui) && ui.isActive;
    }

    public static void Close()
    {
        // Closing goes through OnClickClose, which deactivates the popup rather than destroying
        // it.
        OptionBoxUI ui = MainUI.GetUI<OptionBoxUI>(UI.OptionBoxUI);
        if( null != ui )
        {
            ui.OnClickClose();
        }
    }

    /// <summary>
    /// base.Init runs first, then each present panel wires its own handlers; the account panel also
    /// receives the root logout callback.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // Sound OptionUI 초기화
        if( null != uiSound )
        {
            uiSound.Init();
        }

        // Graphics OptionUI 초기화
        if( null != uiGraphic )
        {
            uiGraphic.Init();
        }

        // GameOption OptionUI 초기화
        if( null != uiGameOption )
        {
            uiGameOption.Init();
        }

        // Account OptionUI 초기화
        if( null != uiAccount )
        {
            uiAccount.Init();

            uiAccount.onClickLogOut = OnClickLogOut;
        }

        // Alram OptionUI 초기화
        if( null != uiAlram )
        {
            uiAlram.Init();
        }

        if( null != uiFrame )
        {
            uiFrame.Init();
            uiFrame.SetTitle( 909001 ); // 설정창
        }

        SetStaticUIs();
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Closing through this route hides the popup and always returns true.
    /// </summary>
    public override bool Shuts()
    {
        OnClickClose();
        return true;
    }

    private void SetStaticUIs()
    {
        Unit.UnitStringUI.Set( stringUIs, 0, 909002 );  // 사운드 버튼
        Unit.UnitStringUI.Set( stringUIs, 1, 909003 );  // 그래픽 버튼
        Unit.UnitStringUI.Set( stringUIs, 2, 909004 );  // 게임 설정 버튼
        Unit.UnitStringUI.Set( stringUIs, 3, 909005 );  // 어카운트 버튼
        Unit.UnitStringUI.Set( stringUIs, 4, 909006 );  // 알림 버튼
    }

    /// <summary>
    /// Reloads every present panel from current settings and then switches to the sound tab, so
    /// each Apply shows the sound tab first.
    /// </summary>
    public void Apply()
    {
        // Sound OptionUI
        if( null != uiSound )
        {
            uiSound.Apply();
        }

        // Graphics OptionUI
        if( null != uiGraphic )
        {
            uiGraphic.Apply();
        }

        // GameOption OptionUI
        if( null != uiGameOption )
        {
            uiGameOption.Apply();
        }

        // Account OptionUI
        if( null != uiAccount )
        {
            uiAccount.Apply();
        }

        // Alram OptionUI
        if( null != uiAlram )
        {
            uiAlram.Apply();
        }

        OnClickSound();
    }

    #endregion behaviours

    #region callbacks

    // X 버튼
    public void OnClickClose()
    {
        SetActive( false );
    }

    // 탭 버튼 : 사운드
    public void OnClickSound()
    {
        OnClickTab( Tab.Sound );
    }

    // 탭 버튼 : 그래픽
    public void OnClickGraphic()
    {
        OnClickTab( Tab.Graphic );
    }

    // 탭 버튼 : 게임 옵션
    public void OnClickGameOption()
    {
        OnClickTab( Tab.GameOption );
    }

    // 탭 버튼 : 계정
    public void OnClickAccount()
    {
        OnClickTab( Tab.Account );
    }

    // 탭 버튼 : 알림
    public void OnClickAlram()
    {
        OnClickTab( Tab.Alram );
    }

    /// <summary>
    /// Hides all five panels and then shows only the chosen one. Tab labels are recolored by index:
    /// for Tab.Graphic (1), label_Tabs[1] gets COLOR_2 and every other label gets COLOR_1.
    /// </summary>
    private void OnClickTab( Tab type )
    {
        uiSound.SetActive( false );
        uiGraphic.SetActive( false );
        uiGameOption.SetActive( false );
        uiAccount.SetActive( false );
        uiAlram.SetActive( false );

        switch( type )
        {
            case Tab.Sound          : uiSound.SetActive( true );    break;
            case Tab.Graphic        : uiGraphic.SetActive( true );  break;
            case Tab.GameOption     : uiGameOption.SetActive( true );  break;
            case Tab.Account        : uiAccount.SetActive( true );  break;
            case Tab.Alram          : uiAlram.SetActive( true );    break;
        }
        for(int i=0; i<label_Tabs.Length; i++)
        {
            ColorUnitUtility.SetColorUnit(label_Tabs[i], (type == (Tab)i)?ColorUnit.State.COLOR_2:ColorUnit.State.COLOR_1);
        }

        // The menu select sound plays on every tab change, including the one Apply triggers.
        AppSound.PlayUISound( UIEffectSound.MenuSelect );
    }

    // 로그아웃
    private void OnClickLogOut()
    {
        // The popup is hidden before FieldSDK.Logout is called.
        OnClickClose();
        FieldSDK.Logout();
    }

    #endregion callbacks
}
