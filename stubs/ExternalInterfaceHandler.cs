// Plain stand-in for the native platform plug-in ExternalInterfaceHandler (ads, leaderboards,
// analytics, share, rate, quit). It prints each request; ApplicationQuit quits, and a request
// with a callback is answered at once with receivedStatus ("true": the video was watched).
using System;
using UnityEngine;

public class ExternalInterfaceHandler
{
	static readonly ExternalInterfaceHandler mInstance = new ExternalInterfaceHandler ();

	/// <summary>How rewarded videos end; a test or the host's video command sets it.</summary>
	public string receivedStatus = "true";

	public static ExternalInterfaceHandler Instance { get { return mInstance; } }

	public void SendRequest (eEXTERNAL_REQ_TYPE type, string requestedId = "", Action<eEXTERNAL_REQ_TYPE, string, string> callback = null)
	{
		Console.WriteLine (("platform: " + type + " " + requestedId).TrimEnd ());
		if (type == eEXTERNAL_REQ_TYPE.ApplicationQuit)
			Application.Quit ();
		if (callback != null)
			callback (type, requestedId, receivedStatus);
	}
}
