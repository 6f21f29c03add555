/*
 * Links purchases to the game's view. Before a buy it saves user data and closes action windows.
 * After a reward it sets the vip pref to 1 and spawns the reward two units above the camera at z
 * zero.
 */
namespace IAPSystem
{
	using System.Collections.Generic;

	public static class IapRewardViewBridge
		{ 
			public static void OnAfterClickBuyBtn()
			{
				SaveManager.instance.SaveUserData(false);
				WindowManager.instance.CloseActionWindows();
			}

			public static void ShowDropReward(string iapName)
			{
				if (!iapName.Contains("coins") && !iapName.Contains("gems"))
				{
					return;
				}

				SaveManagerNamespace.PrefsManager.SetObj(SaveManagerNamespace.PrefsTypes.vip, 1);

				var dropPosition = UnityEngine.Camera.main.gameObject.transform.position + new UnityEngine.Vector3(0f, 2f, 0f);
				dropPosition.z = 0f;
				var rewardType = iapName.Contains("_coins") ? 26 : 27;
				var nameParts = iapName.Split('_');
				// The amount is the text before the first underscore, so "20_coins" gives 20,
				// bonusType 4 and rewardType 26; a non-numeric prefix makes int.Parse throw.
				int val = int.Parse(nameParts[0]);
				var bonusType = 1;

				// Amounts under 5, zero and negatives included, keep bonusType 1.
				if (val >= 5 && val < 10)
				{
					bonusType = 2;
				}
				else if (val >= 10 && val < 20)
				{
					bonusType = 3;
				}
				else if (val >= 20 && val < 50)
				{
					bonusType = 4;
				}
				else if (val >= 50 && val < 100)
				{
					bonusType = 5;
				}
				else if (val >= 100)
				{
					bonusType = 6;
				}
				
				Treasures.instance.StartCoroutine(Treasures.instance.BankWindowDrop(bonusType, rewardType, dropPosition));
			}

			public static void AfterRewardComplete(Dictionary<int, int> reward)
			{
				SaveManagerNamespace.PrefsManager.SetObj(SaveManagerNamespace.PrefsTypes.vip, 1);

				var dropPosition = UnityEngine.Camera.main.gameObject.transform.position + new UnityEngine.Vector3(0f, 2f, 0f);
				dropPosition.z = 0f;
				Treasures.instance.StartCoroutine(Treasures.instance.InstantiateBonus(reward, dropPosition, true));
			}

		}
}
