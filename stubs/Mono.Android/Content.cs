// Stand-in of Android.Content: the context with its system services, intents and receivers.
using System;
using Android.App;
using Android.Media;
using Android.OS;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public const string PowerService = "power", VibratorService = "vibrator", AlarmService = "alarm",
			NotificationService = "notification", AudioService = "audio";

		public Java.Lang.Object GetSystemService (string name) => name switch {
			PowerService => new PowerManager (),
			VibratorService => new Vibrator (),
			AlarmService => new AlarmManager (),
			NotificationService => new NotificationManager (),
			AudioService => new AudioManager (),
			_ => null,
		};

		/// <summary>Creates the activity, puts it on screen, then calls OnCreate and OnResume.</summary>
		public void StartActivity (Intent intent)
		{
			if (!(this is Activity) && (intent.Flags & ActivityFlags.NewTask) == 0)
				throw new InvalidOperationException ("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
			// Here the activity is created and taken through OnCreate and OnResume inside the
			// call, with no OnStart. On Android, StartActivity returns first and the launch
			// happens later.
			var activity = (Activity)Activator.CreateInstance (intent.Component);
			Device.Pause ();
			Device.Shown = activity;
			activity.OnCreate (null);
			activity.OnResume ();
		}
	}

	[Flags]
	public enum ActivityFlags { NewTask = 0x10000000 }

	public class Intent : Java.Lang.Object
	{
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";

		internal Type Component;
		internal ActivityFlags Flags;

		public string Action { get; set; }

		public Intent (Context packageContext, Type type)
		{
			Component = type;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive (Context context, Intent intent);
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		internal readonly string[] Actions;

		public IntentFilterAttribute (string[] actions)
		{
			Actions = actions;
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Portrait = 1 }

	[Flags]
	public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
}
