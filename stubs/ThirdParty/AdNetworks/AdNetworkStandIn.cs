// Stand-in for the ad networks' SDKs (Chartboost, Ogury, AdMob) shared by their four stand-ins: caching makes an ad
// ready, showing a ready ad logs it and uses it up, showing with nothing cached shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.AdProvider
{
	public abstract class AdNetworkStandIn : AdProviderImplementationBase
	{
		// Every ad shown, in order: "Fullscreen:<location>", "Promotion:<location>" or "MoreApps"
		public readonly List<string> shownAds = new List<string>();

		private readonly HashSet<AdLocation> _readyFullscreenAds = new HashSet<AdLocation>();
		private bool _isMoreAppsReady;
		private bool _isStarted;

		public override void Initialize()
		{
			_isStarted = true;
			Debug.Log(GetType().Name + ": started");
		}

		public override void CacheAllFullscreenAds(bool force)
		{
			if (!_isStarted)
			{
				Debug.LogWarning(GetType().Name + ": not started, nothing cached");
				return;
			}
			int loaded = 0;
			foreach (AdLocation location in Enum.GetValues(typeof(AdLocation)))
			{
				if (force || !_readyFullscreenAds.Contains(location))
				{
					_readyFullscreenAds.Add(location);
					++loaded;
				}
			}
			Debug.Log(GetType().Name + ": cached " + loaded + " fullscreen ads");
		}

		public override void CacheMoreApps()
		{
			if (!_isStarted)
			{
				Debug.LogWarning(GetType().Name + ": not started, more apps not cached");
				return;
			}
			_isMoreAppsReady = true;
			Debug.Log(GetType().Name + ": cached more apps");
		}

		public override bool ShowFullscreenAd(AdLocation location)
		{
			return _ShowReadyAd("Fullscreen", location);
		}

		public override bool ShowPromotion(AdLocation location)
		{
			return _ShowReadyAd("Promotion", location);
		}

		public override bool ShowMoreApps()
		{
			if (!_isMoreAppsReady)
			{
				return false;
			}
			_isMoreAppsReady = false;
			_Shown("MoreApps");
			return true;
		}

		private bool _ShowReadyAd(string kind, AdLocation location)
		{
			if (!_readyFullscreenAds.Remove(location))
			{
				return false;
			}
			_Shown(kind + ":" + location);
			return true;
		}

		private void _Shown(string ad)
		{
			shownAds.Add(ad);
			Debug.Log(GetType().Name + ": showing " + ad);
		}
	}
}
