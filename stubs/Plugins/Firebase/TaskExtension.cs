// Stands in for the Firebase SDK's task extension: the continuation runs on the main thread, in the frame after the task ends.
using System;
using System.Threading.Tasks;

namespace Firebase.Extensions
{
	public static class TaskExtension
	{
		public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
		{
			return task.ContinueWith(done => Plugins.FrameLoop.NextFrame(() => continuation(done)));
		}
	}
}
