/*
 * Android push manager built on GCM, living on one persistent GameObject that is found or created
 * by name when Instance is read.
 */
using System;
using UnityEngine;

namespace Push.Services
{
	public class AndroidPushManager : MonoBehaviour, IPushManager
	{
		private const string GameObjectName = "_AndroidPushManager";
		private const string SenderId = "YOUR_GCM_SENDER_ID";

		public AndroidPushManager ()
		{
		}

		public static AndroidPushManager Instance {
		    get {
				GameObject go = GameObject.Find (GameObjectName);
				if (go == null) {
					go = new GameObject (GameObjectName);
					// Kept across scene loads, so later Instance reads find this object instead of
					// creating another.
					DontDestroyOnLoad (go);
					go.AddComponent<AndroidPushManager> ();
				}
				return go.GetComponent<AndroidPushManager> ();
			}
		}
			
		public void ClearAllNotifications ()
		{
			using (AndroidJavaClass ajc = new AndroidJavaClass ("com.calvorio.mobile.push.PeldevioNotificationManager")) {
				ajc.CallStatic ("clearAllNotifications");
			}
		}

		public void RegisterForRemoteNotifications (Action<string, string> done)
		{
			GCM.Initialize ();
			// Registration reports a token type with the token. Unregistration reports a null
			// token, which the caller treats as no token. Errors are only logged, so done is not
			// called for them.
			GCM.SetRegisteredCallback ((token) => done ("gcm_registration_id", token));
			GCM.SetUnregisteredCallback ((token) => done("gcm_registration_id", null));
			GCM.SetErrorCallback ((errorId) => Debug.LogWarning ("Error for registering push: " + errorId));
			GCM.Register (new string[] { SenderId });
		}
	}
}
