// Stand-in for the Appodeal ad service: once initialised an ad of each type named is ready; showing a banner
// or the rewarded video tells its listener, an interstitial only logs. Each show is logged.
using UnityEngine;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
	public interface IBannerAdListener
	{
		void onBannerLoaded ();
		void onBannerFailedToLoad ();
		void onBannerShown ();
		void onBannerClicked ();
	}

	public interface INonSkippableVideoAdListener
	{
		void onNonSkippableVideoLoaded ();
		void onNonSkippableVideoFailedToLoad ();
		void onNonSkippableVideoShown ();
		void onNonSkippableVideoFinished ();
		void onNonSkippableVideoClosed ();
	}
}

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		const int Interstitial = 1, Banner = 4, BannerBottom = 8, RewardedVideo = 128;
		static int s_Types;
		static IBannerAdListener s_Banner;
		static INonSkippableVideoAdListener s_Video;

		public static void disableLocationPermissionCheck ()
		{
		}

		public static void setLogging (bool logging)
		{
		}

		public static void initialize (string appKey, int adTypes)
		{
			s_Types = adTypes;
			Debug.Log ("Appodeal: initialised");
		}

		public static void setAutoCache (int adTypes, bool autoCache)
		{
		}

		public static void setSmartBanners (bool value)
		{
		}

		public static void setBannerCallbacks (IBannerAdListener listener)
		{
			s_Banner = listener;
		}

		public static void setNonSkippableVideoCallbacks (INonSkippableVideoAdListener listener)
		{
			s_Video = listener;
		}

		public static bool isLoaded (int adTypes)
		{
			return (s_Types & adTypes) != 0;
		}

		/// <summary>
		/// In this stub every call returns true, and rewarded video fires shown, finished and
		/// closed at once. The real service reports these only as the ad plays.
		/// </summary>
		public static bool show (int adTypes)
		{
			if (adTypes == Banner || adTypes == BannerBottom) {
				Debug.Log ("Appodeal: show banner");
				s_Banner?.onBannerShown ();
			} else if (adTypes == RewardedVideo) {
				Debug.Log ("Appodeal: show rewarded video");
				s_Video?.onNonSkippableVideoShown ();
				s_Video?.onNonSkippableVideoFinished ();
				s_Video?.onNonSkippableVideoClosed ();
			} else if (adTypes == Interstitial) {
				Debug.Log ("Appodeal: show interstitial");
			}
			return true;
		}

		public static void hide (int adTypes)
		{
			Debug.Log ("Appodeal: hide banner");
		}
	}
}
