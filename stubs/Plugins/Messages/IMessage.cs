// Replaces the ootii Messages interface: a message with its type, sender, data and delay.
namespace com.ootii.Messages
{
	public interface IMessage
	{
		string Type { get; set; }
		object Sender { get; set; }
		object Data { get; set; }
		float Delay { get; set; }
		bool IsHandled { get; set; }
	}
}
