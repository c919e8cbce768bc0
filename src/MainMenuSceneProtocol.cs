using UnityEngine;

using Net;

public class MainMenuSceneProtocol : IProtocol
{
    #region << Variables >>
    /// <summary>
    /// 캐쉬된 Protocol의 실질적 구현 대상 객체입니다.
    /// </summary>
    private MainMenuScene scene { get; set; }
    /// <summary>
    /// Reads through scene, so it throws if used before Initialize has set a MainMenuScene.
    /// </summary>
    private MainMenuSceneUI sceneUI { get { return scene.sceneUI; } }
    private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }

    #endregion

    #region << Initialize & Destroy >>
    /// <summary>
    /// Protocol 사용을 위한 초기화 메서드입니다.
    /// </summary>    
    /// <param name="obj"></param>
    /// <returns></returns>
    public bool Initialize(IScene obj)
    {
        scene = obj as MainMenuScene;

        // Returns before the receive callback is registered, so a failed cast leaves this instance
        // receiving no packets.
        if ( null == scene )
        {
            Debug.LogError( "[PROTOCOL] MainMenuScene object failed!" );
            return false;
        }
                
        // Regist CallBack
        netMgr.RegistRecvCallback( this.OnRecvMessage );

        return true;
    }

    /// <summary>
    /// 객체 해제시 참조를 단절합니다.
    /// </summary>
    public void Destroy()
    {
        
    }
    #endregion

    #region << Recv >>
    public void OnRecvMessage( Net.PROTOCOL_TYPE pType, PacketRead reader )
    {
        Debug.LogFormat( "[ MainMenu ] RECV Packet >> {0} !!", pType.ToString() );

        switch ( pType )
        {
            case Net.PROTOCOL_TYPE.A_QUICKMATCH_MAININFO: OnRecv_A_QUICKMATCH_MAININFO( reader ); break;
            case Net.PROTOCOL_TYPE.A_MYCLUB_MAININFO: OnRecv_A_MYCLUB_MAININFO( reader ); break;
			case Net.PROTOCOL_TYPE.A_CHALLENGE_MAIN_ENTER: OnRecv_A_CHALLENGE_MAIN_ENTER( reader ); break;
            default:
                // Unlisted packet types go to the shared handler, so common messages are still
                // processed while this menu is active.
                GlobalProtocol.OnRecvMessage( pType, reader );
                break;
        }
    }

	public void OnSend_R_QUICKMATCH_MAININFO()
	{
		Net.GProtocol.OnSend_R_QUICKMATCH_MAININFO();
	}

    private void OnRecv_A_QUICKMATCH_MAININFO(PacketRead reader)
    {
		// GProtocol parses the packet before sceneUI is checked, so the data is read even with no
		// menu UI.
		if (Net.GProtocol.OnRecv_A_QUICKMATCH_MAININFO(reader).isOK)
		{
			if (null == sceneUI)
			{
				return;
			}
		}
    }

	public void OnSend_R_MYCLUB_MAININFO()
	{
		Net.GProtocol.OnSend_R_MYCLUB_MAININFO();
	}

	// 구단 메인 화면에 들어가기 위한 정보 응답에 대한 처리
	private void OnRecv_A_MYCLUB_MAININFO(PacketRead reader)
	{
		if (Net.GProtocol.OnRecv_A_MYCLUB_MAININFO(reader).isOK)
		{
			if( null == sceneUI)
			{
				// 웹 API 요청과 SCENE 변경을 한 묶음으로 동작하므로 기존 Scene의 정보를 가져오질 못하는 상황 발생..
				return;
			}
		}
	}
	#endregion

	public void OnSend_R_CHALLENGE_MAIN_ENTER()
	{
		Net.GProtocol.OnSend_R_CHALLENGE_MAIN_ENTER();
	}
	/// <summary>
	/// 챌린지 메뉴에 진입 정보 받음
	/// </summary>
	private void OnRecv_A_CHALLENGE_MAIN_ENTER(PacketRead reader)
	{
		if (Net.GProtocol.OnRecv_A_CHALLENGE_MAIN_ENTER(reader).isOK)
		{
			if (null == sceneUI)
			{
				return;
			}
		}
		else
		{
			// Only challenge entry logs a failed result; quick-match and club return silently.
			Debug.LogError("[MainMenuSceneProtocol] <OnRecv_A_CHALLENGE_MAIN_ENTER> is Failed!!");
		}
	}
}
