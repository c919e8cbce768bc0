/*
 * Each test runs a local game server on its own port and drives the client's NetworkManager
 * singleton against it. A receive callback stores the season brief info answer, sends go out once
 * the connection is made, and Frames.Until pumps frames until the callback has fired. One test
 * logs in before asking and expects a good answer; the other asks without logging in and expects a
 * refusal. Both disconnect and stop the server in finally, so the shared singleton and the server
 * never carry over into the next test.
 */
using Net;
using Xunit;

public class NetworkTests
{
	[Fact]
	public void RequestSentThroughPacketWriterIsAnsweredAndReadByTheGameReader()
	{
		GameServer.Server server = new GameServer.Server();
		int port = server.Start(0);
		NetworkManager net = Singleton<NetworkManager>.Inst;
		try
		{
			Result? result = null;
			MyClubBriefVersusInfo versusInfo = null;
			int roomCount = -2;
			net.Initialize(null);
			net.RegistRecvCallback((PROTOCOL_TYPE type, PacketRead reader) =>
			{
				if (PROTOCOL_TYPE.A_SEASON_BRIEF_INFO == type)
					result = GProtocol.OnRecv_A_SEASON_BRIEF_INFO(reader, out versusInfo, out _, out roomCount);
			});
			net.UpdateAddress(SERVER_TYPE.GSERVER, "127.0.0.1", port);
			net.ConnectToServerEx(connected =>
			{
				// The login goes out before the request on the same connection, so the request
				// arrives on a logged-in session; RequestBeforeLoginIsRefused sends the request
				// alone and gets a failed result.
				PacketWriter writer = net.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_LOGIN);
				writer.Serialize("network-test");
				writer.SendPacketEx();
				GProtocol.OnSend_R_SEASON_BRIEF_INFO();
			}, SERVER_TYPE.GSERVER);

			Assert.True(Frames.Until(() => null != result));
			Assert.True(result.Value.isOK);
			Assert.True(roomCount >= 0);
			Assert.NotEmpty(versusInfo.lstActionRankInfo);
		}
		finally
		{
			net.Disconnect(SERVER_TYPE.GSERVER);
			server.Stop();
		}
	}

	[Fact]
	public void RequestBeforeLoginIsRefused()
	{
		GameServer.Server server = new GameServer.Server();
		int port = server.Start(0);
		NetworkManager net = Singleton<NetworkManager>.Inst;
		try
		{
			Result? result = null;
			net.Initialize(null);
			net.RegistRecvCallback((PROTOCOL_TYPE type, PacketRead reader) =>
			{
				if (PROTOCOL_TYPE.A_SEASON_BRIEF_INFO == type)
					result = GProtocol.OnRecv_A_SEASON_BRIEF_INFO(reader, out _, out _, out _);
			});
			net.UpdateAddress(SERVER_TYPE.GSERVER, "127.0.0.1", port);
			net.ConnectToServerEx(connected => GProtocol.OnSend_R_SEASON_BRIEF_INFO(), SERVER_TYPE.GSERVER);

			Assert.True(Frames.Until(() => null != result));
			Assert.False(result.Value.isOK);
		}
		finally
		{
			net.Disconnect(SERVER_TYPE.GSERVER);
			server.Stop();
		}
	}
}
