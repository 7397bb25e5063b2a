// Stand-in of Android.OS: the bundle, wake locks and the vibrator, each logged by the phone.
using System;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}

	[Flags]
	public enum WakeLockFlags { ScreenDim = 6, AcquireCausesWakeup = 0x10000000 }

	public class PowerManager : Java.Lang.Object
	{
		public WakeLock NewWakeLock (WakeLockFlags levelAndFlags, string tag) => new WakeLock { tag = tag };

		public class WakeLock : Java.Lang.Object
		{
			internal string tag;

			public void Acquire () => Device.Log ("PowerManager", "wake lock " + tag + " acquired, held " + ++Device.WakeLocks);

			/// <summary>
			/// Releasing a lock that is not held drives the count below zero here. Android throws
			/// instead.
			/// </summary>
			public void Release () => Device.Log ("PowerManager", "wake lock " + tag + " released, held " + --Device.WakeLocks);
		}
	}

	public class Vibrator : Java.Lang.Object
	{
		public void Vibrate (long milliseconds) => Device.Log ("Vibrator", milliseconds + " ms");
	}
}
