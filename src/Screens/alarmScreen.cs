/*
 * Shows the alarm layout on the host activity, plays a bundled video on a loop, and gives two ways
 * back to the home screen. Snooze stops playback, passes 300 to
 * NotificationAlertReceiver.SetSnooze, sets DataManager.isSnooze and then reopens the home screen.
 * Stop only halts playback before returning home.
 */
using System;
using Android.App;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;

namespace TaskyAndroid.Screens
{
	public class alarmScreen{
	    	public class VideoLoop : Java.Lang.Object, MediaPlayer.IOnPreparedListener
		{
			/// <summary>
			/// Called once the media is ready. It sets both channels to full volume and turns on
			/// looping, so the video repeats until a button stops it.
			/// </summary>
			public void OnPrepared (MediaPlayer mp)
			{
				mp.SetVolume(1f, 1f);
				mp.Looping = true;
			}
		}
	    
		Button btSnooze, btStop;
		
		VideoView videoView;

		string srcPath;
				
		HomeScreen _homeScreen;
		
		
		public void init(HomeScreen _h) 
		{
			// Only the first host passed in is kept, and later calls reuse it.
			if (_homeScreen == null) _homeScreen = _h;
			
			_homeScreen.SetContentView(Resource.Layout.alarmScreen);			
			DataManager.currentLayout = "alarmScreen";
			
			btSnooze = _homeScreen.FindViewById<Button> (Resource.Id.btSnooze);	

			btStop = _homeScreen.FindViewById<Button> (Resource.Id.btStop);	
			
		        videoView = (VideoView) _homeScreen.FindViewById(Resource.Id.videoView1);
			
		   	playVideo();
			
			btSnooze.Click += delegate{
				
				videoView.StopPlayback();
				
				NotificationAlertReceiver.SetSnooze(Application.Context, 300);
			    	DataManager.isSnooze = true;
				
				_homeScreen.init();
			    
			  };
			
			btStop.Click += delegate{
				
				videoView.StopPlayback();
				
				_homeScreen.init();
			    
			  };
			
			NotificationAlertReceiver.initAlarm();
		}//init
		
		
		public void playVideo(){
		
			// A second call while the video is already running leaves it playing rather than
			// restarting it.
			if (videoView.IsPlaying) return;
	
	
	
			srcPath = "android.resource://com.Clock.welvoto.faeryalarmclock/" + Resource.Drawable.alarm1;
			

			videoView.SetVideoURI(Android.Net.Uri.Parse(srcPath));
			
			
			videoView.RequestFocus();
			
			videoView.Start();
			
			 videoView.SetOnPreparedListener(new VideoLoop());
		
		}//playVideo
		
	}//alarmScreen
}
