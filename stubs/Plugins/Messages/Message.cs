// Replaces the ootii Messages message class.
namespace com.ootii.Messages
{
	public class Message : IMessage
	{
		public string Type { get; set; }
		public object Sender { get; set; }
		public object Data { get; set; }
		public float Delay { get; set; }
		public bool IsHandled { get; set; }
	}
}
