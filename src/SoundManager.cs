using Android.Media;
using Android.App;



namespace TaskyAndroid
{
	public class SoundManager
	{

		public static MediaPlayer player;
		public static string srcPath;

		public SoundManager ()
		{
		}

		/// <summary>
		/// Creates a new player on every call, releasing the one it replaces.
		/// </summary>
		public static void playSound(){

			Log.Debug ("---> PLAYSOUND");
			srcPath = "android.resource://com.Clock.samples.taskyandroid/"+Resource.Drawable.beep;
			if(player != null) player.Release();
			player = MediaPlayer.Create(Application.Context, Resource.Drawable.beep);
			player.Start();
		}
	}
}
