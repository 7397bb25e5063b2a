/*
 * Schedules, fires and saves the alarm. The settings live in an XML file in the personal folder.
 * createXml writes the DataManager fields into a new document, and LoadData reads them back by
 * walking every node, with checkNode copying each known element into DataManager. initAlarm then
 * either cancels the alarm or, through initClock, cancels it and schedules one wake-up through
 * AlarmManager. When that broadcast arrives, OnReceive wakes the screen, sets DataManager.isAlarm,
 * starts HomeScreen and vibrates.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using Java.Lang;
using System;
using System.IO;
using System.Collections;
using System.Xml;
using TaskyAndroid.Screens;
using Java.Util;
using TaskyAndroid;

namespace TaskyAndroid
{
	/// <summary>
	/// Also listens for boot completion, after which OnReceive sets the alarm again from the saved
	/// settings instead of ringing.
	/// </summary>
	[BroadcastReceiver, IntentFilter(new []{Intent.ActionBootCompleted})]
	class NotificationAlertReceiver : BroadcastReceiver 
	{
		// The document last loaded or created; saveData writes this instance, so createXml or
		// LoadData must run before it.
		public static XmlDocument xml;

		// The next allDaysBt key to fill while loading; LoadData resets it to 0, so btDay elements
		// fill keys 0 upward in file order.
		public static int incBtDay = 0;

		// The raw attribute text of the alarmHour and alarmMinute elements last read; LoadData
		// passes these to setTimeText.
		public static string stHour,stMinute;

		public NotificationAlertReceiver(){}

		public override void OnReceive (Context context, Intent intent)
		{
			System.Console.WriteLine("Reçu 2!!!!");

			// A reboot clears the pending alarm: it is set again, and nothing rings.
			if(intent.Action == Intent.ActionBootCompleted){
				LoadData("saveData.xml");
				initAlarm();
				return;
			}

			// The wake lock turns the screen on while the activity starts and vibration begins,
			// and it is released at the end of this method.
			PowerManager pm = (PowerManager) context.GetSystemService(Context.PowerService);
			var wakeLock = pm.NewWakeLock(WakeLockFlags.AcquireCausesWakeup | WakeLockFlags.ScreenDim, "NotificationAlertReceiver");
			wakeLock.Acquire ();

			// Set before HomeScreen starts, because its OnCreate reads this flag to skip the logo
			// and go to the alarm screen.
			DataManager.isAlarm = true;
			Intent dialogIntent = new Intent(context, typeof(HomeScreen));
			// A receiver context has no activity task, so NewTask is needed to start an activity
			// from it.
			dialogIntent.AddFlags(ActivityFlags.NewTask);
			context.StartActivity(dialogIntent);

			Vibrator v = (Vibrator) context.GetSystemService(Context.VibratorService);
			// Vibrates for 5000 ms, that is, five seconds.
			v.Vibrate(5000);

			wakeLock.Release();
		}

		// Builds the same intent and request code 0 as SetAlarm, so the PendingIntent matches and
		// the pending alarm is removed.
		public static void CancelAlarm(Context context)
		{         
			Intent intent = new Intent(context, typeof(NotificationAlertReceiver));
			PendingIntent sender = PendingIntent.GetBroadcast(context, 0, intent, 0);            
			AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
			alarmManager.Cancel(sender);

			Log.Debug("------>>>>>>   CANCEL"); 
		}

		// alertTime counts seconds from now; for example, 90 schedules an RTC wake-up 90000 ms
		// after the current wall-clock time. The same PendingIntent is used on every call, so a
		// new call replaces any alarm still pending.
		public static void SetAlarm (Context context, int alertTime)
		{
			long timeInMilliseconds = JavaSystem.CurrentTimeMillis ();
			AlarmManager alarmManager = (AlarmManager) context.GetSystemService (Context.AlarmService);

			Intent intent = new Intent (context, typeof (NotificationAlertReceiver));
			PendingIntent sender = PendingIntent.GetBroadcast (context, 0, intent, 0);

			alarmManager.Set (AlarmType.RtcWakeup, timeInMilliseconds + alertTime*1000 , sender);
			Log.Debug("------>>>>>>   SET ALARM "+alertTime);
		}

		// Schedules in the same way as SetAlarm, with seconds from now and the same PendingIntent,
		// but writes no log line.
		public static  void SetSnooze (Context context, int alertTime)
		{
			long timeInMilliseconds = JavaSystem.CurrentTimeMillis ();
			AlarmManager alarmManager = (AlarmManager) context.GetSystemService (Context.AlarmService);

			Intent intent = new Intent (context, typeof (NotificationAlertReceiver));
			PendingIntent sender = PendingIntent.GetBroadcast (context, 0, intent, 0);

			alarmManager.Set (AlarmType.RtcWakeup, timeInMilliseconds + alertTime*1000 , sender);

		}

		// Depends on the activation flag already loaded into DataManager: when it is on, the next
		// matching weekday is scheduled, and when it is off, the alarm is only cancelled.
		public static void initAlarm(){

			if(DataManager.activation){
				initClock ();
			}else{
				CancelAlarm (Application.Context);
			}
		}

		// Schedules the first enabled weekday, from today up to seven days ahead (today's weekday a
		// week later), whose alarm time is still in the future. If no day qualifies, nothing is
		// scheduled after the cancel.
		public static void initClock(){

			CancelAlarm (Application.Context);
			var calendar = Calendar.Instance;
			long calValue;
			for(int i=0;i<8;i++){

				Calendar calAlarm = Calendar.Instance;
				calAlarm.Add(CalendarField.DayOfYear,i);
				calAlarm.Set(CalendarField.HourOfDay,DataManager.alarmHour);
				calAlarm.Set(CalendarField.Minute,DataManager.alarmMinute);
				calAlarm.Set(CalendarField.Second,0);
				// java.util.Calendar numbers Sunday as 1 and Saturday as 7, so dayOfWeek-1 gives
				// allDaysBt keys 0 to 6, in the order the btDay elements were loaded.
				int dayOfWeek = calAlarm.Get(CalendarField.DayOfWeek);

				if((bool)DataManager.allDaysBt[dayOfWeek-1] && calAlarm.After(calendar)){

					calValue = (calAlarm.TimeInMillis - calendar.TimeInMillis);
					// A time less than a second away is skipped; otherwise a gap of 3,600,500 ms,
					// for example, passes 3600 seconds to SetAlarm.
					if(calValue > 1000) {
						SetAlarm(Application.Context,(int)calValue/1000);
						// Stores the 0 to 6 key of the day that was scheduled.
						DataManager.nextDayAlarm = dayOfWeek-1;
						break;
					}

				}

			}
				
			calendar.Add(CalendarField.Minute,1);
		}

		// Writes the current xml document to filename in the personal folder, overwriting any
		// earlier file.
		public static void saveData(string filename){

			var folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			var xmlFilePath = Path.Combine (folder, filename);
			xml.Save(xmlFilePath);
		}

		// If the file is missing, this does nothing and the DataManager fields keep their values.
		// Otherwise it starts a fresh allDaysBt and resets incBtDay before the walk, so days from
		// an earlier load do not remain, and then rebuilds timeText from the loaded strings.
		public static void LoadData(string filename){

			var folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			var xmlFilePath = Path.Combine (folder, filename);
			if(File.Exists(xmlFilePath)){
				DataManager.allDaysBt = new Hashtable();
				incBtDay = 0;
				xml = new XmlDocument();
				xml.Load(xmlFilePath);
				TraverseNodes(xml.ChildNodes);
				DataManager.setTimeText(stHour,stMinute);
			}
		}

		// Builds a data root holding alarmHour, alarmMinute and activation, followed by one btDay
		// element for each allDaysBt key from 0 to Count-1, then saves the result. LoadData
		// restores the day keys from this element order.
		public static void createXml(){
			xml = new XmlDocument();
			XmlDeclaration xmlDeclaration = xml.CreateXmlDeclaration("1.0", "UTF-8", null);
			xml.AppendChild(xmlDeclaration);

			XmlElement root = xml.CreateElement("data");
			xml.AppendChild(root);

			XmlElement alarmHourNode = xml.CreateElement("alarmHour");
			alarmHourNode.SetAttribute("int",DataManager.alarmHour.ToString()); 
			root.AppendChild(alarmHourNode);

			XmlElement alarmMinuteNode = xml.CreateElement("alarmMinute");
			alarmMinuteNode.SetAttribute("int", DataManager.alarmMinute.ToString()); 
			root.AppendChild(alarmMinuteNode);

			XmlElement activationNode = xml.CreateElement("activation");
			activationNode.SetAttribute("bool", DataManager.activation.ToString()); 
			root.AppendChild(activationNode);

			for(int i=0;i<DataManager.allDaysBt.Count;i++){
				bool valueBt = (bool) DataManager.allDaysBt[i];
				string btName = "btDay";
				XmlElement btValue= xml.CreateElement(btName);
				btValue.SetAttribute("bool", valueBt.ToString()); 
				root.AppendChild(btValue);
			}

			saveData("saveData.xml");
		}


		// Walks depth-first, checking each node before its children, so elements are handled in
		// document order.
		public static void TraverseNodes(XmlNodeList nodes)        {
			foreach(XmlNode node in nodes)
			{
				checkNode(node);
				TraverseNodes(node.ChildNodes);
			}
		}

		// Matches on the element name alone; a missing attribute or non-numeric text makes this
		// throw.
		public static void checkNode(XmlNode _node){

			if(_node.Name == "alarmHour"){
				DataManager.alarmHour = int.Parse(_node.Attributes["int"].Value);
				stHour = _node.Attributes["int"].Value;
			}
			if(_node.Name == "alarmMinute"){
				DataManager.alarmMinute = int.Parse(_node.Attributes["int"].Value);
				stMinute = _node.Attributes["int"].Value;
			}
			if(_node.Name == "activation"){
				DataManager.activation = getBool(_node.Attributes["bool"].Value);
			}
			if(_node.Name =="btDay"){
				DataManager.allDaysBt[incBtDay] = getBool(_node.Attributes["bool"].Value);
				incBtDay++;
			}


		}

		// Ignores case, so "True" and "TRUE" give true; any other text, including the "False"
		// written by bool.ToString, gives false.
		public static bool getBool(string _st){
			bool result = false;
			if(_st.ToLower() == "true")result = true;
			if(_st.ToLower() == "false")result = false;

			return result;
		}

	}
}
