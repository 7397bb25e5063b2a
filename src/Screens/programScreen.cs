/*
 * Lets the user pick alarm weekdays, toggle activation and open time selection. Every choice is
 * kept in DataManager's static fields, so it survives switching layouts. init loads the layout and
 * labels seven day buttons from the current culture's day names. It seeds allDaysBt when needed
 * and paints the buttons from stored state through initProgram. Confirming writes through
 * NotificationAlertReceiver.createXml, returns home, and then posts or cancels a status
 * notification.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace TaskyAndroid.Screens
{
	public class programScreen{
		LinearLayout backgroundImg2;
		
		Button btTimeSelect, btActivation;
		List<Button> btList;
		Button btDay1, btDay2, btDay3, btDay4, btDay5, btDay6, btDay7;
		ImageButton btSelectionOk;
		
		HomeScreen _homeScreen;
		
		string[] weekDays;
		
		public void init(HomeScreen _h) 
		{
			if (_homeScreen == null) _homeScreen = _h;
			
			weekDays = CultureInfo.CurrentCulture.DateTimeFormat.DayNames;
			
			Log.Debug("ACTIVITY : programScreen");		
			_homeScreen.SetContentView (Resource.Layout.programScreen);			
			DataManager.currentLayout = "programScreen";
			
			btTimeSelect = _homeScreen.FindViewById<Button> (Resource.Id.btTimeSelect);
			btActivation = _homeScreen.FindViewById<Button> (Resource.Id.btActivation);
			
			btList = new List<Button>();
			
			// DayNames begins with Sunday at index 0, so btDay7 is labelled first. This makes each
			// btList index equal the DayNames index and the allDaysBt key for the same day.
			btDay7 = _homeScreen.FindViewById<Button> (Resource.Id.btDay7);
			btList.Add(btDay7);
			btDay7.Text = getWeekName(weekDays[0]);
			
			btDay1 = _homeScreen.FindViewById<Button> (Resource.Id.btDay1);
			btList.Add(btDay1);
			btDay1.Text = getWeekName(weekDays[1]);
			
			btDay2 = _homeScreen.FindViewById<Button> (Resource.Id.btDay2);
			btList.Add(btDay2);
			btDay2.Text = getWeekName(weekDays[2]);

			btDay3 = _homeScreen.FindViewById<Button> (Resource.Id.btDay3);
			btList.Add(btDay3);
			btDay3.Text = getWeekName(weekDays[3]);

			btDay4 = _homeScreen.FindViewById<Button> (Resource.Id.btDay4);
			btList.Add(btDay4);
			btDay4.Text = getWeekName(weekDays[4]);

			btDay5 = _homeScreen.FindViewById<Button> (Resource.Id.btDay5);
			btList.Add(btDay5);
			btDay5.Text = getWeekName(weekDays[5]);

			btDay6 = _homeScreen.FindViewById<Button> (Resource.Id.btDay6);
			btList.Add(btDay6);
			btDay6.Text = getWeekName(weekDays[6]);	
			
			btSelectionOk = _homeScreen.FindViewById<ImageButton> (Resource.Id.btSelectionOk);
			
			backgroundImg2 = _homeScreen.FindViewById<LinearLayout> (Resource.Id.backgroundImg2);
			
			if(DataManager.activation == false){
				backgroundImg2.SetBackgroundResource(Resource.Drawable.backgroundImg2_2);
			}else{
				backgroundImg2.SetBackgroundResource(Resource.Drawable.backgroundImg2);
			}
			
			// The table is rebuilt with seven false entries when it is absent or the wrong size.
			// initProgram and pressBtDay cast allDaysBt[i] to bool for i from 0 to 6, and a
			// missing key would make that cast fail.
			if(DataManager.allDaysBt == null || DataManager.allDaysBt.Count != 7){
				DataManager.allDaysBt = new Hashtable();
				for(int i=0; i<btList.Count; i++){
					DataManager.allDaysBt[i] = false;
				}
			}
			
			initBtTimeSelect();
			
			btTimeSelect.Click += delegate{
				_homeScreen._timeSelectScreen.init(_homeScreen);
			};
			
			btActivation.Click += delegate{
				pressBtActivation(btActivation);
			};
			
			for(int i=0; i<btList.Count; i++){
			    	Button _bt = btList[i];
			    	// C# for loops share one variable across iterations, so this copy gives each
			    	// click handler its own index. Without it, every handler would see 7.
			    	int _i = i;
				
				_bt.Click += delegate{
					pressBtDay(_i, _bt);
				};
			}
			
			btSelectionOk.Click += delegate{
				// notifyAlerts reads nextDayAlarm, which _homeScreen.init sets through initAlarm, so
				// it runs last.
				NotificationAlertReceiver.createXml();
				_homeScreen.init();
				
				notifyAlerts();
			};
			
			initProgram();
		
		}//init
		
		/// <summary>
		/// Keeps at most the first three characters and lowercases them with the current culture.
		/// For example, "Wednesday" becomes "wed" and "Mo" becomes "mo".
		/// </summary>
		public string getWeekName(string _st){
			
			string result;
			
			if(_st.Length <= 3){
				result = _st;
				
			}else{
				result = _st.Substring (0, 3);
			}
			
			return result.ToLower();
		}
		
		/// <summary>
		/// Repaints the activation button and the seven day buttons from DataManager without
		/// changing any stored value.
		/// </summary>
		public void initProgram(){
			
			// init activation
			if(DataManager.activation == false){
				btActivation.SetBackgroundResource(Resource.Drawable.btActivateOff);
				
			}else{
				btActivation.SetBackgroundResource(Resource.Drawable.btActivateOn);
			}
			
			// init day buttons
			for(int i=0; i<7; i++){
				Button _btDay = btList[i];
				bool _booleanBt = (bool)DataManager.allDaysBt[i];
			
				if(_booleanBt == false){
					_btDay.SetBackgroundResource(Resource.Drawable.listSimpleOff);
				}else{
					_btDay.SetBackgroundResource(Resource.Drawable.listSimpleOn);
				}
			}
		}
		
		/// <summary>
		/// The flag, the button image and the screen background are switched together, so the view
		/// always matches DataManager.activation.
		/// </summary>
		public void pressBtActivation(Button _bt){
			if(DataManager.activation == false){
				
				_bt.SetBackgroundResource(Resource.Drawable.btActivateOn);
				
				backgroundImg2.SetBackgroundResource(Resource.Drawable.backgroundImg2);
				
				DataManager.activation = true;
			}else{
				_bt.SetBackgroundResource(Resource.Drawable.btActivateOff);
				
				backgroundImg2.SetBackgroundResource(Resource.Drawable.backgroundImg2_2);
				
				DataManager.activation = false;
			}
		}
		
		/// <summary>
		/// _i is the day's DayNames index as assigned in init. The tapped button's image and its
		/// stored flag are flipped as a pair.
		/// </summary>
		public void pressBtDay(int _i, Button _btDay){
			bool _booleanBt = (bool)DataManager.allDaysBt[_i];

			if(_booleanBt == false){
				_btDay.SetBackgroundResource(Resource.Drawable.listSimpleOn);
				_booleanBt = true;
				
			}else{
				_btDay.SetBackgroundResource(Resource.Drawable.listSimpleOff);
				_booleanBt = false;
			}				

			DataManager.allDaysBt[_i] = _booleanBt;
		}
		
		public void initBtTimeSelect(){
			btTimeSelect.Text = DataManager.timeText;
		}
		
		/// <summary>
		/// Uses notification id 0 in both branches, so the cancel removes the same notification the
		/// active branch posts. weekDays is indexed by DataManager.nextDayAlarm, so that value must
		/// lie between 0 and 6.
		/// </summary>
		public void notifyAlerts()
		{
		    NotificationManager notificationManager = _homeScreen.GetSystemService (Context.NotificationService) as NotificationManager;
		    
		    if(DataManager.activation)
			{
				// A one-second vibration and a toast confirm the save only when the alarm is
				// active.
				Vibrator vibrator = (Vibrator)_homeScreen.GetSystemService(Context.VibratorService);
				vibrator.Vibrate(1000);
				
				Toast.MakeText(_homeScreen, "RECORDED !!!", ToastLength.Long).Show();


				Notification.Builder builder = new Notification.Builder (_homeScreen)
					.SetContentTitle ("FAERY ALARM CLOCK")
					.SetContentText ("----> " + weekDays[DataManager.nextDayAlarm] + " | " + DataManager.timeText)
					.SetSmallIcon (Resource.Drawable.bellOn);

				Notification notification = builder.Build ();
				notificationManager.Notify (0, notification);
			}
			else
			{
				notificationManager.Cancel (0);
			}
		}

	}//programScreen
}
