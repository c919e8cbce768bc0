using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game against the server stand-in and walks it as a player would.
/// </summary>
sealed class Game : IDisposable
{
	public readonly GameServer.Server server = new GameServer.Server();

	public Game()
	{
		PlayerLoop.Reset();
		Config.serverConfig.port = server.Start(0);
	}

	public static string Scene { get { return SceneManager.GetActiveScene().name; } }

	public static void Call(string component, string method, params string[] args)
	{
		if (!ScreenText.Call(component, method, args))
			throw new InvalidOperationException($"no active {component}.{method}");
	}

	public static void Tap(string button)
	{
		if (!ScreenText.Tap(button))
			throw new InvalidOperationException($"no button {button}\n{ScreenText.Dump()}");
	}

	/// <summary>
	/// Logo, login screen, guest login and its confirmation box, the patch steps and the account
	/// load, then the tap that starts the game.
	/// </summary>
	public void ToMainMenu()
	{
		SceneManager.LoadScene("LogoScene");
		if (!Frames.Until(() => "LoginScene" == Scene && ScreenText.Dump().Contains("button_Guest")))
			throw new InvalidOperationException("no login screen\n" + ScreenText.Dump());
		Frames.Run(3f);
		Call("LoginSceneUI", "OnClickGuest");
		Frames.Run(1f);
		Call("MessageBoxUI", "OnOk");
		if (!Frames.Until(() => Singleton<UserInfo>.Inst.accountID > 0))
			throw new InvalidOperationException("not logged in\n" + ScreenText.Dump());
		Frames.Run(1f);
		Call("LoginSceneUI", "OnClickTouch");
		if (!Frames.Until(() => "MainMenuScene" == Scene))
			throw new InvalidOperationException("no main menu\n" + ScreenText.Dump());
		Frames.Run(1f);
	}

	public void Dispose()
	{
		PlayerLoop.Reset();
		Singleton<NetworkManager>.Inst.Disconnect(SERVER_TYPE.GSERVER);
		server.Stop();
	}
}
