using Net;
using Xunit;

public class NetworkTests
{
	[Fact]
	public void LoginSentThroughPacketWriterIsAnsweredOverTcp()
	{
		GameServer.Server server = new GameServer.Server();
		int port = server.Start(0);
		NetworkManager net = Singleton<NetworkManager>.Inst;
		try
		{
			short result = -1;
			string accountName = null;
			net.Initialize(null);
			net.RegistRecvCallback((PROTOCOL_TYPE type, PacketRead reader) =>
			{
				if (PROTOCOL_TYPE.A_ACCOUNT_LOGIN != type)
					return;
				result = reader.ReadInt16();
				reader.ReadInt32();
				accountName = reader.ReadString();
			});
			net.UpdateAddress(SERVER_TYPE.GSERVER, "127.0.0.1", port);
			net.ConnectToServerEx(connected =>
			{
				PacketWriter writer = net.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_LOGIN);
				writer.Serialize("network-test");
				writer.SendPacketEx();
			}, SERVER_TYPE.GSERVER);

			Assert.True(Frames.Until(() => null != accountName));
			Assert.Equal((short)ReturnCode.S_SUCCESS, result);
			Assert.False(string.IsNullOrEmpty(accountName));
		}
		finally
		{
			net.Disconnect(SERVER_TYPE.GSERVER);
			server.Stop();
		}
	}
}
