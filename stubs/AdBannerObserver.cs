// Stand-in for adstir's banner plug-in (AdBannerObserver, an ad service, not rebuilt): prints the call.
using System;

public class AdBannerObserver {

	public static void Initialize (string mediaId, int spotId, float rotationTime) {
		// This stub only writes its arguments to the console and creates no banner, unlike the
		// real plug-in.
		Console.WriteLine("AdBannerObserver.Initialize(" + mediaId + ", " + spotId + ", " + rotationTime + ")");
	}
}
