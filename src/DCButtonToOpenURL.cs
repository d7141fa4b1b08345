using UnityEngine;

	public class DCButtonToOpenURL : DCButtonToAction {
		public string url;
		public string url_ios;
		public override void ButtonAct() {
			string openUrl = string.Empty;
#if UNITY_EDITOR||UNITY_ANDROID
			openUrl = url;
#elif UNITY_IOS || UNITY_IPHONE
			openUrl = url_ios;
#endif
			Application.OpenURL(openUrl);
		}
	}
