/*
 * Keeps the reset button disabled until every business in collectorsToUnlock reports Unlocked,
 * rechecking whenever one of them raises a level-up with count 1.
 */
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.Businesses;
using CodeStage.AntiCheat.ObscuredTypes;

namespace WildWestSaga
{
	public class ResetButtonHandler : MonoBehaviour
	{

		#region variables

		[SerializeField]
		private BusinessHandler[] collectorsToUnlock;

		private Button resetBtn;

		#endregion

		#region MonoBehaviour functions

		void Awake()
		{
			resetBtn = GetComponent<Button>();
			resetBtn.interactable = false;

			for (int x = 0; x < collectorsToUnlock.Length; x++)
			{
				collectorsToUnlock[x].LevelUpEvent += onCollectorLeveledUp;
			}
		}

		#endregion

		#region event handlers

		private void onCollectorLeveledUp(BusinessHandler self, int count, ObscuredDouble amount)
		{
			// Level-ups with any other count are ignored, so they never re-enable the button.
			if (count == 1)
			{
				CheckIfAllUnlocked();
			}
		}

		#endregion

		#region other functions

		/// <summary>
		/// With an empty array the loop finds nothing locked and enables the button, but no event
		/// is subscribed then, so this happens only when the method is called directly.
		/// </summary>
		public void CheckIfAllUnlocked()
		{
			bool allUnlocked = true;
			for (int x = 0; x < collectorsToUnlock.Length; x++)
			{
				if (!collectorsToUnlock[x].Unlocked)
				{
					allUnlocked = false;
					break;
				}
			}
			resetBtn.interactable = allUnlocked;
		}
		#endregion
	}


}
