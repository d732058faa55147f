// Plain stand-in for Leadbolt's AppTrackerAndroid ad SDK: no ads are fetched or shown. Callbacks come
// on a later frame, never inside the call that asked: a cache request is answered with the cached
// callback, a show with loaded and then closed.
using UnityEngine;

public class AppTrackerAndroid
{
	public delegate void PlacementHandler (string placement);
	public delegate void FailedHandler (string placement, string error, bool cached);

	public static PlacementHandler onModuleClosedEvent, onModuleLoadedEvent, onModuleCachedEvent;
	public static FailedHandler onModuleFailedEvent;

	public static void startSession (string appKey)
	{
	}

	public static void loadModuleToCache (string placement)
	{
		Host.Later (() => onModuleCachedEvent?.Invoke (placement));
	}

	public static void loadModule (string placement)
	{
		Host.Later (() => {
			onModuleLoadedEvent?.Invoke (placement);
			Host.Later (() => onModuleClosedEvent?.Invoke (placement));
		});
	}
}
