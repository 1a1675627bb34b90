using System.Collections;
using UnityEngine;

// The loaded level: its budget, and the achievement popup.
public class LevelController : SingletonMonoBehaviour<LevelController>
{
	[Tooltip("What the level's bridge may cost.")]
	public int budget = 50000;

	[Tooltip("Shows the name of an achievement just reached.")]
	public tk2dTextMesh achievementPopup;

	[Tooltip("How long the achievement popup stays, in seconds.")]
	public float achievementPopupDuration = 3.0f;

	Coroutine hideAchievementPopupCoroutine;

	protected override void Awake()
	{
		base.Awake();

		if (achievementPopup != null)
		{
			achievementPopup.gameObject.SetActive(false);
		}
	}

	// The bridge with the link being built, priced by material, within the level's budget.
	public bool CanBuildCurrentBuildingUI()
	{
		int cost = 0;
		if (BridgeController.DoesInstanceExist())
		{
			foreach (var linkTypeCount in BridgeController.Instance.CountLinksByType())
			{
				cost += linkTypeCount.Value * GetLinkPrice(linkTypeCount.Key);
			}
		}
		return cost <= budget;
	}

	public void ShowAchievementPopup(BridgeAchievement achievement)
	{
		if (achievementPopup == null)
		{
			Debug.LogWarning("The level has no achievement popup for " + achievement.achievementID);
			return;
		}

		achievementPopup.text = Localizer.Text("LC_Achievement_" + achievement.achievementID);
		achievementPopup.Commit();
		achievementPopup.gameObject.SetActive(true);

		if (hideAchievementPopupCoroutine != null)
		{
			StopCoroutine(hideAchievementPopupCoroutine);
		}
		hideAchievementPopupCoroutine = StartCoroutine(HideAchievementPopup());
	}

	IEnumerator HideAchievementPopup()
	{
		yield return new WaitForSeconds(achievementPopupDuration);
		achievementPopup.gameObject.SetActive(false);
		hideAchievementPopupCoroutine = null;
	}

	static int GetLinkPrice(BridgeLinkType linkType)
	{
		switch (linkType)
		{
			case BridgeLinkType.Road:
				return 1000;
			case BridgeLinkType.Wood:
				return 500;
			case BridgeLinkType.Steel:
				return 1500;
			case BridgeLinkType.Cable:
				return 300;
		}
		return 0;
	}
}
