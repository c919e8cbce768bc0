using Net;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// 수신된 프로토콜 메세지 처리
/// </summary>
public static class GlobalProtocol
{
    /// <summary>
    /// 프로토콜 타입에 따라 수신 처리
    /// </summary>
    /// <param name="type"></param>
    /// <param name="reader"></param>
    public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
    {
        // All three protocol generations are passed to the same shared handler, told apart only by
        // the type's enum.
        Singleton<DataGlobalProtocol>.Inst.OnRecvMessage(type, reader);
    }

    /// <summary>
    /// 프로토콜 타입에 따라 수신 처리 (가장 레거시)
    /// </summary>
    /// <param name="type"></param>
    /// <param name="reader"></param>
    public static void OnRecvMessageAx(PROTOCOL_TYPE_AX type, PacketRead reader)
    {
        Singleton<DataGlobalProtocol>.Inst.OnRecvMessage(type, reader);
    }

    /// <summary>
    /// 프로토콜 타입에 따라 수신 처리
    /// </summary>
    /// <param name="type"></param>
    /// <param name="reader"></param>
    public static void OnRecvMessageChx(PROTOCOL_TYPE_CHX type, PacketRead reader)
    {
        Singleton<DataGlobalProtocol>.Inst.OnRecvMessage(type, reader);
    }
}
