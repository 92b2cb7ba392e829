/*
 * Keeps a persistent object that schedules local notifications when the app is paused and cancels
 * them on start or resume. The user's on/off choice is saved in PlayerPrefs as text and read back
 * in Start, and SetNotification needs status assigned.
 */
using UnityEngine;

public class CalneniaLocalNotification : MonoBehaviour {
		
		public ZukanStatus status;
			
		public bool notificationOk = true;
		
		
		void Start () {
				gameObject.name = "CalneniaLocalNotification";
				DontDestroyOnLoad (this.gameObject);
				
				// Reads back the "True"/"False" text that SetNotificationFlag writes, defaulting
				// to enabled.
				notificationOk = bool.Parse (PlayerPrefs.GetString ("notificationOk", "true"));
				CancelNotification ();
				
		}

		void OnApplicationPause(bool pauseStatus) {
				if (pauseStatus) {
						
						Debug.Log ("CalneniaLocalNotification: applicationWillResignActive or onPause");
						SetNotification ();
						
				} else {
						Debug.Log ("CalneniaLocalNotification: applicationDidBecomeActive or onResume");
						CancelNotification ();
				}
		}
		
		
		/// <summary>
		/// 通知を表示しない.
		/// </summary>
		void CancelNotification ()
		{
				AndroidNotificationManager.instance.CancelAllLocalNotifications ();
		}
		
		/// <summary>
		/// 通知を表示する.
		/// </summary>
		public void SetNotification ()
		{
				CancelNotification ();
				
				if (notificationOk) {
						string title = "勇者実は悪いやつ";
						// Each float is truncated before multiplying; with both defaults of 10 the
						// delay is 10*10+10 = 110 seconds.
						int sec = (int)PlayerPrefs.GetFloat(status.gemSpeedFlagName, 10);
						sec *= (int)PlayerPrefs.GetFloat (status.gemMaxFlagName, 10);
						sec += 10;
						int dayCount = 60 * 60 * 24;
						string message1 = "（*´∀`*）ﾉタマピタくんがまんたんですぞ";
						string message2 = "手伝ってくだされ〜ヽ(*´Д｀*)ﾉ";
						
						AndroidNotificationManager.instance.ScheduleLocalNotification (title, message1, sec);
						// The second notification fires one day (86400 seconds) after pausing.
						AndroidNotificationManager.instance.ScheduleLocalNotification (title, message2, dayCount);
						
				}
		}

		/// <summary>
		/// Sets the notification flag.
		/// </summary>
		/// <param name="flag">If set to <c>true</c> flag.</param>
		public void SetNotificationFlag (bool flag)
		{
				// Disabling cancels pending notifications at once, while enabling schedules
				// nothing until the next pause.
				if (!flag) {
						CancelNotification ();
				}
				notificationOk = flag;
				PlayerPrefs.SetString ("notificationOk", flag.ToString ());
		}
		
		/// <summary>
		/// Gets the notification ok.
		/// </summary>
		/// <returns><c>true</c>, if notification ok was gotten, <c>false</c> otherwise.</returns>
		public bool GetNotificationOk(){
				return notificationOk;
		}
		
				
}
