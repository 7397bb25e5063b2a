// Stand-in of Android.Media and Android.Net: players of the app's resources and the music
// stream's volume, each logged by the phone.
using Android.Content;

namespace Android.Media
{
	public enum Stream { Music }

	public class MediaPlayer : Java.Lang.Object
	{
		public interface IOnPreparedListener
		{
			void OnPrepared (MediaPlayer mp);
		}

		internal readonly string Resource;
		internal bool Playing;
		internal float Left = 1, Right = 1;

		internal MediaPlayer (string resource)
		{
			Resource = resource;
		}

		public bool Looping { get; set; }

		public static MediaPlayer Create (Context context, int resid) => new MediaPlayer (Device.Name (resid));

		public void Start ()
		{
			Playing = true;
			Device.Log ("MediaPlayer", "playing " + Resource);
		}

		internal void Stop ()
		{
			if (Playing) Device.Log ("MediaPlayer", "stopped " + Resource);
			Playing = false;
		}

		public void Release ()
		{
			Stop ();
			Device.Log ("MediaPlayer", "released " + Resource);
		}

		public void SetVolume (float leftVolume, float rightVolume)
		{
			Left = leftVolume;
			Right = rightVolume;
		}

		public override string ToString () => Resource + (Playing ? " playing" : " stopped") + (Looping ? " looping" : "") + " volume " + Left + "/" + Right;
	}

	public class AudioManager : Java.Lang.Object
	{
		// The music stream goes 0 to 15.
		internal static int Music = 7;

		/// <summary>
		/// Always 15 here, and the stream type is ignored. On Android the maximum depends on the
		/// device and the stream.
		/// </summary>
		public int GetStreamMaxVolume (Stream streamType) => 15;

		public void SetStreamVolume (Stream streamType, int index, int flags)
		{
			Music = index;
			Device.Log ("AudioManager", streamType + " volume " + index);
		}
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		string text;

		public static Uri Parse (string uriString) => new Uri { text = uriString };

		public override string ToString () => text;
	}
}
