using System;
using System.Collections.Generic;

namespace TordeRel.AdProvider
{
	// Fullscreen ads, promotions and the more-apps screen: the game's subclass plugs ad network implementations into
	// each ad class; a show call asks its class's implementations in order until one shows.
	public abstract class AdProvider : SingletonMonoBehaviour<AdProvider>
	{
		private readonly Dictionary<ImplementationClass, List<IAdProviderImplementation>> _implementations =
			new Dictionary<ImplementationClass, List<IAdProviderImplementation>>();

		protected abstract void _CreateImplementations();
		protected abstract void OnImplementationsInitialized();

		protected void Start()
		{
			_CreateImplementations();
			foreach (AdProviderImplementationBase implementation in GetUniqueImplementations())
			{
				implementation.Initialize();
			}
			OnImplementationsInitialized();
		}

		protected void AddImplementation(ImplementationClass implementationClass, IAdProviderImplementation implementation)
		{
			if (implementation == null)
			{
				return;
			}

			List<IAdProviderImplementation> implementations;
			if (!_implementations.TryGetValue(implementationClass, out implementations))
			{
				implementations = new List<IAdProviderImplementation>();
				_implementations.Add(implementationClass, implementations);
			}
			if (!implementations.Contains(implementation))
			{
				implementations.Add(implementation);
			}
		}

		protected AdProviderImplementationBase[] GetUniqueImplementations()
		{
			List<AdProviderImplementationBase> unique = new List<AdProviderImplementationBase>();
			foreach (List<IAdProviderImplementation> implementations in _implementations.Values)
			{
				foreach (IAdProviderImplementation implementation in implementations)
				{
					AdProviderImplementationBase component = implementation as AdProviderImplementationBase;
					if (component != null && !unique.Contains(component))
					{
						unique.Add(component);
					}
				}
			}
			return unique.ToArray();
		}

		public static void ShowFullscreenAd(AdLocation location)
		{
			_Show(_GetFullscreenAdClass(location), implementation => implementation.ShowFullscreenAd(location));
		}

		public static void ShowPromotion(AdLocation location)
		{
			_Show(ImplementationClass.PromoScreen, implementation => implementation.ShowPromotion(location));
		}

		public static void ShowMoreApps()
		{
			_Show(ImplementationClass.MoreAppsScreen, implementation => implementation.ShowMoreApps());
		}

		private static ImplementationClass _GetFullscreenAdClass(AdLocation location)
		{
			switch (location)
			{
				case AdLocation.MainMenu:
					return ImplementationClass.StartMenu;
				case AdLocation.LEVEL_START:
					return ImplementationClass.Gameplay;
				case AdLocation.LEVEL_FINISHED:
					return ImplementationClass.GoalReached;
				default:
					return ImplementationClass.EntryScene;
			}
		}

		private static void _Show(ImplementationClass implementationClass, Func<IAdProviderImplementation, bool> show)
		{
			List<IAdProviderImplementation> implementations;
			if (!DoesInstanceExist() || !Instance._implementations.TryGetValue(implementationClass, out implementations))
			{
				return;
			}
			foreach (IAdProviderImplementation implementation in implementations)
			{
				if (show(implementation))
				{
					return;
				}
			}
		}
	}
}
