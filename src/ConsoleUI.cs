/*
 * In-game command console that is toggled through MainUI and keeps a static instance so that the
 * static Log and CheckCommand can reach it. With the send-server toggle on, Enter sends the input
 * to the server. Otherwise Enter queues focused, non-empty text. Callers consume the queue head
 * with CheckCommand. LateUpdate reports and clears anything left, so a queued command must be
 * checked before the next LateUpdate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ConsoleUI : UIBase
{
	private static bool onOff = false;
	private static ConsoleUI instance = null;

	[SerializeField] Text text_Log = null;
	[SerializeField] InputField inputField_Command = null;
	[SerializeField] Toggle toggle_sendServer;

	public static void Init()
	{
		// Passes false where OnOff passes the flag, so instance is set without toggling
		// visibility.
		ConsoleUI cUI = MainUI.ActiveUI<ConsoleUI>(UI.ConsoleUI, new UIResc(string.Empty, "GamePlay/ConsoleUI"), 1001, false, true);
		if(null != cUI)
		{
			instance = cUI;
		}
	}

	public static void OnOff()
	{
		onOff = !onOff;
		ConsoleUI cUI = MainUI.ActiveUI<ConsoleUI>(UI.ConsoleUI, new UIResc(string.Empty, "GamePlay/ConsoleUI"), 1001, onOff, true);
		if (null != cUI)
		{
			instance = cUI;
			cUI.ResetInputField();
		}
	}

	private int logNum = 0;

	public Queue<string> commandQueue { get; private set; }

	bool getEnterKeyDown
	{
		get { return (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)); }
	}

	private void Start()
	{
		commandQueue = new Queue<string>();
	}

	private void OnGUI()
	{
		if(null != toggle_sendServer)
		{
			if(toggle_sendServer.isOn)
			{
				if(getEnterKeyDown)
				{
					// On a successful send the method returns early, so the same Enter press is
					// not also queued locally.
					if(Net.GProtocol.OnSend_N_COMMAND_CHEAT(inputField_Command.text).isOK)
					{
						Log(string.Format("[서버에 명령어를 전송하였습니다] : '{0}'", inputField_Command.text));
						Input.ResetInputAxes();
						ResetInputField();

						return;
					}
				}
			}
		}
		
		if(inputField_Command.isFocused)
		{
			if (0 < inputField_Command.text.Length)
			{
				if (getEnterKeyDown)
				{
					commandQueue.Enqueue(inputField_Command.text);
					ResetInputField();
				}
			}
		}

		if(Input.GetKeyDown(KeyCode.Space))
		{
			Input.ResetInputAxes();
		}
	}

	void Update()
	{

	}

	private void LateUpdate()
	{
		// While commands go to the server, the queue is left alone and focus is not forced.
		if (toggle_sendServer.isOn)
		{
			return;
		}

		if (null == inputField_Command || commandQueue == null)
		{
			return;
		}

		if (false == inputField_Command.isFocused)
		{
			inputField_Command.Select();
		}

		// Whatever no CheckCommand consumed is reported as invalid; only the head is named, and
		// the whole queue is dropped.
		if (null != commandQueue && 0 < commandQueue.Count)
		{
			Log(string.Format("[유효하지 않은 명령어입니다] : '{0}']", commandQueue.Peek()));
			commandQueue.Clear();
		}
	}

	public void Apply()
	{
		if (null != inputField_Command)
		{
			ResetInputField();
		}
	}

	private void ResetInputField()
	{
		inputField_Command.text = string.Empty;
		inputField_Command.Select();
		inputField_Command.ActivateInputField();
	}

	public static void Log(string log)
	{
		if (null == instance || null == instance.text_Log)
		{
			return;
		}


		instance.logNum++;
		// Past 10000 characters the log is wiped before appending, capping its size.
		if(10000 < instance.text_Log.text.Length)
		{
			instance.text_Log.text = string.Empty;
		}
		// logNum is already incremented, so every entry gets a newline and its running number,
		// e.g. the third call appends "(3) " and the message.
		instance.text_Log.text += (0 != instance.logNum ? "\n" : string.Empty) + string.Format("({0}) ", instance.logNum) + log;
	}

	public static bool CheckCommand(string command)
	{
		if (null == instance || null == instance.commandQueue)
		{
			return false;
		}

		if (0 >= instance.commandQueue.Count)
		{
			return false;
		}

		// Only the head is tested, and a substring match consumes it.
		string msg = instance.commandQueue.Peek();
		if (null != msg && msg.Contains(string.Format(command)))
		{
			instance.commandQueue.Dequeue();

			return msg.Contains(string.Format(command));
		}
			

		return false;
	}

	public static bool CheckCommand(string command, out long value)
	{
		value = 0;

		if (null == instance || null == instance.commandQueue)
		{
			return false;
		}

		if (0 >= instance.commandQueue.Count)
		{
			return false;
		}

		string msg = instance.commandQueue.Peek();
		if (null != msg && msg.Contains(string.Format(command)))
		{
			// The value is everything after the first '-', e.g. "gold-500" yields 500.
			int i = msg.IndexOf('-');
			if (-1 != i && i < msg.Length - 1)
			{
				value = int.Parse(msg.Substring(i + 1));
				instance.commandQueue.Dequeue();

				return true;
			}
		}

		return false;
	}

	public static bool CheckCommand(string command, out List<long> values)
	{
		values = new List<long>();

		if (null == instance || null == instance.commandQueue)
		{
			return false;
		}

		if (0 >= instance.commandQueue.Count)
		{
			return false;
		}

		string msg = instance.commandQueue.Peek();
		if (null != msg && msg.Contains(string.Format(command)))
		{
			// Each pass reads from the first remaining '-' up to the next space and then deletes
			// that '-', so the next pass finds the following one. For example, "item -3 -7" gives
			// 3 and then 7.
			int cnt = msg.Split('-').Length - 1;
			for(int i = 0; i < cnt; ++i)
			{
				int n = msg.IndexOf('-');
				if (n < msg.Length - 1)
				{
					n = msg.IndexOf("-");
					int idx = n + 1;
					int endIdx = msg.IndexOf(" ", idx);
					string str = msg.Substring(idx, (-1 != endIdx ? endIdx : msg.Length) - idx);
					values.Add(int.Parse(str));
					msg = msg.Remove(n, 1);
				}
			}
			 
			instance.commandQueue.Dequeue();

			return true;
		}

		return false;
	}
}
