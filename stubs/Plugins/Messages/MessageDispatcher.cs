// Replaces the ootii Messages dispatcher: hands each message to the listeners of its type, at once or after its delay (a negative delay: the next frame).
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Messages
{
	public delegate void MessageHandler(IMessage rMessage);

	public static class MessageDispatcher
	{
		static readonly Dictionary<string, MessageHandler> s_Listeners = new Dictionary<string, MessageHandler>();
		static readonly List<IMessage> s_Delayed = new List<IMessage>();

		static MessageDispatcher()
		{
			Plugins.FrameLoop.Add(Update);
		}

		public static void AddListener(string rMessageType, MessageHandler rHandler)
		{
			MessageHandler handlers;
			s_Listeners.TryGetValue(rMessageType, out handlers);
			s_Listeners[rMessageType] = handlers + rHandler;
		}

		public static void RemoveListener(string rMessageType, MessageHandler rHandler)
		{
			MessageHandler handlers;
			if (s_Listeners.TryGetValue(rMessageType, out handlers))
				s_Listeners[rMessageType] = handlers - rHandler;
		}

		public static void SendMessage(string rType, object rData = null, float rDelay = 0f)
		{
			SendMessage(new Message { Type = rType, Data = rData, Delay = rDelay });
		}

		public static void SendMessage(IMessage rMessage)
		{
			if (0f == rMessage.Delay)
				Dispatch(rMessage);
			else
				s_Delayed.Add(rMessage);
		}

		static void Dispatch(IMessage rMessage)
		{
			MessageHandler handlers;
			if (s_Listeners.TryGetValue(rMessage.Type, out handlers) && null != handlers)
			{
				handlers(rMessage);
				rMessage.IsHandled = true;
			}
		}

		static void Update()
		{
			foreach (IMessage message in s_Delayed.ToArray())
			{
				message.Delay = (message.Delay < 0f) ? 0f : message.Delay - Time.deltaTime;
				if (0f < message.Delay)
					continue;
				s_Delayed.Remove(message);
				Dispatch(message);
			}
		}
	}
}
