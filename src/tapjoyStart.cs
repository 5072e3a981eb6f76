using UnityEngine;
using System.Collections.Generic;

#if UNITY_IPHONE
#endif


public class tapjoyStart : MonoBehaviour {
	
	Dictionary <string, object> connectFlags = new Dictionary<string, object>();
	static string ENABLE_LOGGING_ANDROID = "enable_logging";

	// Use this for initialization
	void Start () 
	{
		connectFlags.Add(ENABLE_LOGGING_ANDROID, true);
		TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", connectFlags);
	}
	


}
