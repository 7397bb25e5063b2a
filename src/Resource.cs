#pragma warning disable 1591

namespace TaskyAndroid {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int background = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int backgroundOff = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int beep = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int btSnooze = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int btStop = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int clock = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int faery1 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int Icon = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int logo = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int P1_zombieOff = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int P1_zombieOn = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int P2_btDayOff = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int P2_btDayOn = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int P2_btOk = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int P2_head = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int P2_off = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int P2_on = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int P2_time = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int backgroundImg2 = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int backgroundImg2_2 = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int btActivateOff = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int btActivateOn = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int listSimpleOff = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int listSimpleOn = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int bellOn = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int alarm1 = 2130837529;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f08000b
			public const int alarmSet = 2131099659;
			
			// aapt resource value: 0x7f080007
			public const int backgroundImg = 2131099655;
			
			// aapt resource value: 0x7f08000d
			public const int backgroundImg2 = 2131099661;
			
			// aapt resource value: 0x7f080019
			public const int backgroundImg3 = 2131099673;
			
			// aapt resource value: 0x7f080010
			public const int btActivation = 2131099664;
			
			// aapt resource value: 0x7f080011
			public const int btDay1 = 2131099665;
			
			// aapt resource value: 0x7f080012
			public const int btDay2 = 2131099666;
			
			// aapt resource value: 0x7f080013
			public const int btDay3 = 2131099667;
			
			// aapt resource value: 0x7f080014
			public const int btDay4 = 2131099668;
			
			// aapt resource value: 0x7f080015
			public const int btDay5 = 2131099669;
			
			// aapt resource value: 0x7f080016
			public const int btDay6 = 2131099670;
			
			// aapt resource value: 0x7f080017
			public const int btDay7 = 2131099671;
			
			// aapt resource value: 0x7f080009
			public const int btProgram = 2131099657;
			
			// aapt resource value: 0x7f080018
			public const int btSelectionOk = 2131099672;
			
			// aapt resource value: 0x7f080003
			public const int btSnooze = 2131099651;
			
			// aapt resource value: 0x7f080005
			public const int btStop = 2131099653;
			
			// aapt resource value: 0x7f08000f
			public const int btTimeSelect = 2131099663;
			
			// aapt resource value: 0x7f08000e
			public const int characterSelect = 2131099662;
			
			// aapt resource value: 0x7f080008
			public const int clockMain = 2131099656;
			
			// aapt resource value: 0x7f08000a
			public const int imgClock = 2131099658;
			
			// aapt resource value: 0x7f080001
			public const int linearLayout1 = 2131099649;
			
			// aapt resource value: 0x7f08000c
			public const int logo = 2131099660;
			
			// aapt resource value: 0x7f080002
			public const int space1 = 2131099650;
			
			// aapt resource value: 0x7f080004
			public const int space4 = 2131099652;
			
			// aapt resource value: 0x7f080006
			public const int space5 = 2131099654;
			
			// aapt resource value: 0x7f08001a
			public const int timePicker = 2131099674;
			
			// aapt resource value: 0x7f080000
			public const int videoView1 = 2131099648;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int alarmScreen = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int HomeScreen = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int logo = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int programScreen = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int timeSelectScreen = 2130903044;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f040001
			public const int app_name = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int hello = 2130968576;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f050001
			public const int GreenActionBar = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int Theme_Tasky = 2131034112;
			
			// aapt resource value: 0x7f050002
			public const int WhiteTitleText = 2131034114;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
