/*
 * Shows a paged, scrollable leaderboard for three ranking categories and keeps a separate cache of
 * loaded entries for each. A request goes to scoreNetwork around the player's username or rank, or
 * from rank 1 in top mode. Its callback merges the new entries into the active cache, and
 * showUpdatedRanks redraws pooled row objects in rank order. One frame later updateBottomLimit
 * sets or restores the scroll position from requestedOrientation and clears requestPending. After
 * that, Update pages in 20 more ranks whenever the content is scrolled near either end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga.Network;
using CodeStage.AntiCheat.ObscuredTypes;
using WildWestSaga.WindowHandlers;
using Newtonsoft.Json.Linq;

namespace WildWestSaga.Ranks
{
	public class RanksManager : MonoBehaviour
	{
		/// <summary>
		/// The values index the three-element per-category lists and RankingTypeNames, so their
		/// order and count must match those.
		/// </summary>
		public enum RankingType { Score = 0, Resets = 1, FamilyResets = 2 }

		[SerializeField]
		private WindowHandlerBase window;
		[Tooltip("Reference to the score handler to retrieve the rank.")]
		[SerializeField]
		private ScoreHandler scoreHandler;
		[Tooltip("Reference to the row prefab to add to the ranks.")]
		[SerializeField]
		private GameObject rankPrefab;

		private List<RankRowHandler> shownRanks;
		[SerializeField]
		private ScrollRect ranksScroll;
		[Tooltip("Parent game object to add the rank rows.")]
		[SerializeField]
		private RectTransform contentRT;
		[SerializeField]
		private RectTransform viewportRT;
		/// <summary>
		/// Distance, in anchored-position units, from either end of the content at which Update
		/// asks for another page.
		/// </summary>
		private const int BOUNDS_REQUEST = 250;
		/// <summary>
		/// Number of ranks asked for in each request, and the step used when paging up or down.
		/// </summary>
		private const int FETCH_SCORES_RANGE = 20;

		public RankingType selectedRank;
		private bool requestingTopTen = false;

		public RectTransform categoryTabsContent;

		public RanksCategoryHandler selectedCategoryTab;

		private RanksData ranksScore;
		private RanksData ranksResets;
		private RanksData ranksFamilyResets;
		/// <summary>
		/// Points to one of the three caches above, chosen by selectedRank; requests and callbacks
		/// read and write through it.
		/// </summary>
		private RanksData activeRanks;

		/// <summary>
		/// Active rows in display order; rankRowsInactive holds hidden rows that are kept for reuse
		/// rather than destroyed.
		/// </summary>
		private List<RankRowHandler> rankRows;
		private List<GameObject> rankRowsInactive;
		/// <summary>
		/// Per category, set once updateBottomLimit has run for it; Update does no paging before
		/// then.
		/// </summary>
		private List<bool> fetchedUsersOnce;
		/// <summary>
		/// Per category, whether its last full request was made in top mode, so a mode switch since
		/// then forces a refetch and a fresh scroll layout.
		/// </summary>
		private List<bool> requestedTopTenLast;

		private readonly string[] RankingTypeNames = new string[] { "SCORE", "RESETS", "CHILD RESETS" };

		private ScoreRequests scoreNetwork;
		/// <summary>
		/// Set when a request is sent and cleared one frame after its result is drawn; Update sends
		/// nothing while it is set.
		/// </summary>
		private bool requestPending;

		private float previousHeight;
		/// <summary>
		/// Content height per category taken just before a request. It is compared with the new
		/// height to keep the view in place after rows are inserted above, and 80 or less counts as
		/// a first load.
		/// </summary>
		private List<float> previousHeights;
		private float previousY;

		/// <summary>
		/// Anchored y beyond which the view counts as near the bottom; it stays int.MaxValue until
		/// the first layout, so no downward page is requested early.
		/// </summary>
		private int bottomLimit = int.MaxValue;
		public Text ScoreText;

		public Image TopTenIcon;
		public Text TopTenText;
		public Sprite TopTenSprite;
		public Sprite MyRankSprite;

		public Animator topTenAnim;

		public RectTransform changeUsernameBtn;

		public string username;

		/// <summary>
		/// Besides choosing the scroll placement, the value 2 also stops all paging in Update.
		/// </summary>
		private int requestedOrientation = 2;
		// 0 -> UP               : 0%
		// 1 -> DOWN             : 100%
		// 2 -> EXACT BOTTOM     : Depends
		// 3 -> SEARCH FROM MIN  : 0% 
		// 4 -> SEARCH FROM MAX  : 100%
		// 5 -> FREEZE ORIENTATION

		private int requestedUserIndex;
		private bool searchingNewUsers = false;
		private bool fetchedNewUsers = false;

		/// <summary>
		/// Destroys every row object, active or pooled, and rebuilds all three caches and
		/// per-category flags. It refetches at once only if the window is open.
		/// </summary>
		public void ResetRanks()
		{
			for (int x = 0; x < rankRows.Count; x++)
			{
				Destroy(rankRows[x].gameObject);
			}
			for (int x = 0; x < rankRowsInactive.Count; x++)
			{
				Destroy(rankRowsInactive[x]);
			}

			ranksScore = new RanksData();
			ranksResets = new RanksData();
			ranksFamilyResets = new RanksData();
			rankRows = new List<RankRowHandler>();
			rankRowsInactive = new List<GameObject>();
			fetchedUsersOnce = new List<bool>(new bool[3]);
			requestedTopTenLast = new List<bool>(new bool[3]);
			previousHeights = new List<float>(new float[3]);

			// The caches were just replaced, so activeRanks has to be repointed or it would keep
			// the discarded one; an unknown value leaves it unchanged.
			switch (selectedRank)
			{
				case RankingType.Score:
					activeRanks = ranksScore;
					break;
				case RankingType.Resets:
					activeRanks = ranksResets;
					break;
				case RankingType.FamilyResets:
					activeRanks = ranksFamilyResets;
					break;
				default:
					Debug.Log("Unknown ranks: " + selectedRank);
					break;
			}

			if (window.IsVisible)
			{
				username = GameManager.Instance.progressData.username;
				RequestRanksByCurrentRankMode();
			}
		}

		/// <summary>
		/// Sets up the same empty state as ResetRanks and takes the starting category from the tab
		/// that is marked selected.
		/// </summary>
		private void Awake()
		{
			window.ShowWindowEvent += windowShown;

			ranksScore = new RanksData();
			ranksResets = new RanksData();
			ranksFamilyResets = new RanksData();
			activeRanks = ranksScore;
			rankRows = new List<RankRowHandler>();
			rankRowsInactive = new List<GameObject>();
			fetchedUsersOnce = new List<bool>(new bool[3]);
			requestedTopTenLast = new List<bool>(new bool[3]);
			previousHeights = new List<float>(new float[3]);

			selectedCategoryTab.anim.SetBool("selected", true);
			selectedRank = (RankingType)selectedCategoryTab.categoryId;
			switch (selectedRank)
			{
				case RankingType.Score:
					activeRanks = ranksScore;
					break;
				case RankingType.Resets:
					activeRanks = ranksResets;
					break;
				case RankingType.FamilyResets:
					activeRanks = ranksFamilyResets;
					break;
				default:
					Debug.Log("Unknown ranks: " + selectedRank);
					break;
			}
		}

		private void Update()
		{
			// Paging needs the category to be laid out, no request in flight, and an orientation
			// not frozen at 2.
			if (window.IsVisible && fetchedUsersOnce[(int)selectedRank] && !requestPending && requestedOrientation != 2)
			{
				// Near the top, this asks for the ranks above the loaded block; for example,
				// RankMin 41 targets rank 21, and orientation 1 later shifts the view by the
				// height the new rows add.
				if (contentRT.anchoredPosition.y < BOUNDS_REQUEST)
				{
					if (activeRanks.RankMin > 1 && activeRanks.LastTargetRank > activeRanks.RankMin)
					{
						requestedOrientation = 1;
						requestRanks(activeRanks.RankMin - FETCH_SCORES_RANGE);
					}
				}
				else if (contentRT.anchoredPosition.y > bottomLimit)
				{
					// Near the bottom, this asks for the ranks below; for example, RankMax 60
					// targets rank 80, and orientation 0 leaves the scroll where the user has it.
					if (activeRanks.RankMax > activeRanks.LastTargetRank)
					{
						requestedOrientation = 0;
						requestRanks(activeRanks.RankMax + FETCH_SCORES_RANGE);
					}
				}
			}
		}

		public void AssignScoreNetwork(ScoreRequests newScoreNetwork)
		{
			scoreNetwork = newScoreNetwork;
		}

		public void OpenEditUsernamePopUp()
		{
			changeUsernameBtn.gameObject.SetActive(false);
			GameManager.Instance.settingsCon.OpenChangeUsernamePopUp();
		}

		private void windowShown()
		{
			changeUsernameBtn.gameObject.SetActive(!GameManager.Instance.progressData.openedEditUsername);
			username = GameManager.Instance.progressData.username;
			// Refetches only when the player's current rank is outside the cached block, so
			// reopening the window keeps what is already loaded.
			if (scoreHandler.CurrentRank < activeRanks.RankMin || scoreHandler.CurrentRank > activeRanks.RankMax)
			{
				RequestRanksByCurrentRankMode();
			}
			ScoreText.text = RankingTypeNames[(int)selectedRank];
		}

		private void requestRanksBasedOnRank()
		{
			requestRanks(scoreHandler.CurrentRank);
		}

		/// <summary>
		/// The returned word selects the ranking on the server; the same three words are the value
		/// fields that onFetchedScores looks for.
		/// </summary>
		private string getActiveRankingType()
		{
			string result;
			switch (selectedRank)
			{
				case RankingType.Score:
					result = "score";
					break;
				case RankingType.Resets:
					result = "resets";
					break;
				case RankingType.FamilyResets:
					result = "familyResets";
					break;
				default:
					Debug.LogError("Uknown ranking type: " + selectedRank);
					result = string.Empty;
					break;
			}
			return result;
		}

		private void requestRanksByUsername(string username)
		{
			// Height and y are saved before sending so updateBottomLimit can make up for rows
			// inserted above; a height of 0 after a mode switch forces the centred first-load
			// layout.
			previousHeights[(int)selectedRank] = contentRT.rect.height;
			if (requestingTopTen != requestedTopTenLast[(int)selectedRank])
			{
				previousHeights[(int)selectedRank] = 0f;
			}
			previousY = contentRT.anchoredPosition.y;

			// An answer that arrives after the tab has changed belongs to another category and is
			// dropped.
			RankingType requestedRank = selectedRank;
			scoreNetwork.FetchScoresByUsername((JObject data) => { if (requestedRank == selectedRank) onFetchedUsernameScores(data); }, getActiveRankingType(), username, FETCH_SCORES_RANGE);

			requestPending = true;
		}

		private void requestRanks(int newTargetRank, int scoresRange)
		{
			// Recorded so Update can tell whether there is still room to page past this target.
			activeRanks.LastTargetRank = newTargetRank;
			previousHeights[(int)selectedRank] = contentRT.rect.height;
			if (requestingTopTen != requestedTopTenLast[(int)selectedRank])
			{
				previousHeights[(int)selectedRank] = 0f;
			}
			previousY = contentRT.anchoredPosition.y;

			RankingType requestedRank = selectedRank;
			scoreNetwork.FetchScoresByRank((JObject data) => { if (requestedRank == selectedRank) onFetchedScores(data); }, getActiveRankingType(), newTargetRank, scoresRange);

			requestPending = true;
		}

		private void requestRanks(int newTargetRank)
		{
			requestRanks(newTargetRank, FETCH_SCORES_RANGE);
		}

		/// <summary>
		/// Merges one reply into the active cache. Entries whose rank already lies within the old
		/// RankMin to RankMax are skipped, so overlapping pages add no duplicates, and then the
		/// bounds widen to the reply's range. For example, a cache of 21–40 and a reply of 11–30
		/// adds only 11–20, and the cache becomes 11–40.
		/// </summary>
		private void onFetchedScores(JObject data)
		{
			string myUsername = ObscuredPrefs.GetString("username");

			// Kept set through the redraw; the updateBottomLimit coroutine clears it a frame
			// later.
			requestPending = true;
			int minRank = data["rankings"]["minRank"].ToObject<int>();
			int maxRank = data["rankings"]["maxRank"].ToObject<int>();
			int target = data["rankings"]["target"].ToObject<int>();
			JArray usersFetched = data["rankings"]["users"].ToObject<JArray>();
			foreach (JToken jToken in usersFetched)
			{
				int rank = jToken["rank"].ToObject<int>();
				if (rank < activeRanks.RankMin || rank > activeRanks.RankMax)
				{
					string username = jToken["username"].ToObject<string>();
					double score;
					// The value field depends on the ranking type; if all three are missing, an
					// error is logged and 0 is shown.
					if (jToken["score"] != null)
					{
						score = jToken["score"].ToObject<double>();
					}
					else if (jToken["resets"] != null)
					{
						score = jToken["resets"].ToObject<double>();
					}
					else if (jToken["familyResets"] != null)
					{
						score = jToken["familyResets"].ToObject<double>();
					}
					else
					{
						Debug.LogError("Uknown score variable");
						score = 0;
					}
					activeRanks.Ranks.Add(new KeyValuePair<int, RankInfo>(rank, new RankInfo(rank, username, score)));
				}
			}
			if (minRank < activeRanks.RankMin)
			{
				activeRanks.RankMin = minRank;
			}
			if (maxRank > activeRanks.RankMax)
			{
				activeRanks.RankMax = maxRank;
			}
			fetchedNewUsers = true;
			showUpdatedRanks(true);
		}

		private void onFetchedUsernameScores(JObject data)
		{
			// A username request does not know the player's rank in advance, so the target the
			// server reports becomes the reference point for paging.
			activeRanks.LastTargetRank = (int)data["rankings"]["target"];
			Debug.Log("Last Target Rank " + activeRanks.LastTargetRank);
			onFetchedScores(data);
		}

		/// <summary>
		/// Makes the row count match the cache by reusing pooled rows before instantiating new ones
		/// and pooling any surplus from the front. It then fills the rows in ascending rank order
		/// and highlights the row whose username matches.
		/// </summary>
		private void showUpdatedRanks(bool resetOrientation)
		{
			GameObject go;
			while (rankRows.Count < activeRanks.Ranks.Count)
			{
				if (rankRowsInactive.Count > 0)
				{
					go = rankRowsInactive[0];
					rankRowsInactive.RemoveAt(0);
					go.SetActive(true);
				}
				else
				{
					go = Instantiate(rankPrefab);
					go.transform.SetParent(contentRT);
					go.transform.localScale = Vector3.one;
					go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, 0f);
				}
				rankRows.Add(go.GetComponent<RankRowHandler>());
			}
			while (rankRows.Count > activeRanks.Ranks.Count)
			{
				go = rankRows[0].gameObject;
				rankRows.RemoveAt(0);
				rankRowsInactive.Add(go);
				go.SetActive(false);
			}
			activeRanks.Ranks.Sort(RankKeyValueCompare);
			int userIndex = 0;
			for (int x = 0; x < rankRows.Count; x++)
			{
				rankRows[x].UpdatePlayerData(activeRanks.Ranks[x].Value.Rank, activeRanks.Ranks[x].Value.Username, activeRanks.Ranks[x].Value.Score);
				// Sibling order drives layout order, so the rows appear top to bottom by rank.
				rankRows[x].transform.SetSiblingIndex(x);
				if (rankRows[x].username == username)
				{
					rankRows[x].HighlightBg(true);
					userIndex = x;
				}
				else
				{
					rankRows[x].HighlightBg(false);
				}
			}

			// After a fresh search around the player, with fewer than 40 ranks loaded, this jumps
			// to the end the player's row is nearer. For example, ranks 100–130 give loadedDiff
			// 30: a userIndex above 20 picks 3 (bottom), below 10 picks 4 (top), and anything else
			// leaves the orientation as it is.
			if (searchingNewUsers && fetchedNewUsers && !requestingTopTen)
			{
				int loadedDiff = activeRanks.RankMax - activeRanks.RankMin;
				if (loadedDiff < 40)
				{
					if (loadedDiff / 2 + 5 < userIndex || (loadedDiff == 0 && activeRanks.RankMin != 1))
					{
						requestedOrientation = 3;
					}
					else if (loadedDiff / 2 - 5 > userIndex || (loadedDiff == 0 && activeRanks.RankMin == 1))
					{
						requestedOrientation = 4;
					}
				}
				searchingNewUsers = false;
			}
			fetchedNewUsers = false;
			StartCoroutine(updateBottomLimit(resetOrientation));
		}

		/// <summary>
		/// Waits one frame so layout has sized the new rows before measuring; for example, content
		/// 3000 high and a viewport 800 high give bottomLimit 1950.
		/// </summary>
		private IEnumerator updateBottomLimit(bool resetOrientation)
		{
			yield return 1;
			bottomLimit = (int)(contentRT.rect.height - viewportRT.rect.height) - BOUNDS_REQUEST;
			requestPending = false;
			if (requestedOrientation == 3)
			{
				ranksScroll.StopMovement();
				ranksScroll.verticalNormalizedPosition = 0f;
			}
			else if (requestedOrientation == 4)
			{
				ranksScroll.StopMovement();
				ranksScroll.verticalNormalizedPosition = 1f;
			}
			else if (requestedOrientation == 5)
			{
				ranksScroll.StopMovement();
				ranksScroll.verticalNormalizedPosition = activeRanks.LastNormalizedPosition;
				requestedOrientation = 2;				// Fixed Position
				if (resetOrientation)
				{
					requestedOrientation = 0;			// Go Bottom
				}
			}
			else if (previousHeights[(int)selectedRank] <= 80f)
			{
				// A content height this small before the request means a first load, so the list
				// is centred instead of offset.
				ranksScroll.verticalNormalizedPosition = 0.5f;
				if (resetOrientation)
				{
					requestedOrientation = 0;			// Go Bottom
				}
			}
			else if (requestedOrientation == 1)
			{
				// Keeps the same rows in view after inserting above: previousY 100, old height
				// 2000 and new height 2800 put y at 900.
				contentRT.anchoredPosition = new Vector2(contentRT.anchoredPosition.x, previousY + (contentRT.rect.height - previousHeights[(int)selectedRank]));
			}
			else if (requestedOrientation == 2)
			{
				ranksScroll.StopMovement();
				ranksScroll.verticalNormalizedPosition = activeRanks.LastNormalizedPosition;
				if (resetOrientation)
				{
					requestedOrientation = 0;			// Go Bottom
				}
			}

			// Marks the category as laid out, which lets Update start paging.
			fetchedUsersOnce[(int)selectedRank] = true;
		}

		private bool canSwitchCurrentRankMode = true;

		private bool canSwitchCurrentCategory = true;

		public void ChangeActiveCategory(int categoryId, RanksCategoryHandler rch)
		{

			// Blocks further taps until ChangeActiveRanks re-enables switching 0.7 s later.
			if (canSwitchCurrentCategory)
			{
				canSwitchCurrentCategory = false;
				selectedCategoryTab.anim.SetBool("selected", false);
				selectedCategoryTab.anim.SetTrigger("playAnim");

				selectedCategoryTab = rch;

				ChangeActiveRanks(categoryId);

				selectedCategoryTab.anim.SetBool("selected", true);
				selectedCategoryTab.anim.SetTrigger("playAnim");

				ScoreText.text = RankingTypeNames[(int)selectedRank];
			}
		}

		public void ChangeActiveRanks(int newSelectedRanks)
		{
			// Saves the outgoing category's scroll position so orientation 5 can restore it when
			// the user returns.
			activeRanks.LastNormalizedPosition = ranksScroll.verticalNormalizedPosition;

			selectedRank = (RankingType)newSelectedRanks;
			switch (selectedRank)
			{
				case RankingType.Score:
					activeRanks = ranksScore;
					break;
				case RankingType.Resets:
					activeRanks = ranksResets;
					break;
				case RankingType.FamilyResets:
					activeRanks = ranksFamilyResets;
					break;
				default:
					Debug.Log("Unknown ranks: " + selectedRank);
					break;
			}

			Debug.Log("Selected Rank: " + selectedRank);

			requestedOrientation = 2;

			fetchedUsersOnce[(int)selectedRank] = false;
			// With fewer than 10 cached entries, or a mode switch since this category last loaded,
			// this redraws what is cached and sends a new request; otherwise the cached rows are
			// shown at the saved position.
			if (activeRanks.Ranks.Count < 10 || requestingTopTen != requestedTopTenLast[(int)selectedRank])
			{
				Debug.Log("Active Ranks < 10");
				showUpdatedRanks(false);
				RequestRanksByCurrentRankMode();
			}
			else
			{
				Debug.Log("Active Ranks >= 10");
				requestedOrientation = 5;
				showUpdatedRanks(true);
			}
			// Invoke finds the method by its name, so renaming AllowSwitchCurrentCategory would
			// stop switching from being re-enabled.
			Invoke("AllowSwitchCurrentCategory", 0.7f);
		}

		public void RequestRanksUsername(string username)
		{
			activeRanks.InitRanksData();
			showUpdatedRanks(false);
			requestedOrientation = 2;
			requestRanksByUsername(username);
		}

		public void RequestRanksTopTen()
		{
			activeRanks.InitRanksData();
			requestedOrientation = 4;
			showUpdatedRanks(false);
			requestRanks(1);
			// Jumps the content to the top while the first page loads.
			contentRT.anchoredPosition = new Vector2(contentRT.anchoredPosition.x, 0f);
		}

		public void RequestRanksByCurrentRankMode()
		{
			activeRanks.InitRanksData();
			fetchedUsersOnce[(int)selectedRank] = false;
			if (requestingTopTen)
			{
				// The button label offers the other mode, so top mode shows YOUR RANK.
				TopTenIcon.sprite = MyRankSprite;
				TopTenText.text = "YOUR RANK";
				RequestRanksTopTen();
				requestedTopTenLast[(int)selectedRank] = true;
			}
			else
			{
				searchingNewUsers = true;
				TopTenIcon.sprite = TopTenSprite;
				TopTenText.text = "TOP PLAYERS";
				username = GameManager.Instance.progressData.username;
				// A null username or the placeholder "-" falls back to a request around
				// scoreHandler.CurrentRank.
				if (username != null && username != "-")
				{
					RequestRanksUsername(username);
				}
				else
				{
					requestRanksBasedOnRank();
				}
				requestedTopTenLast[(int)selectedRank] = false;
			}
			TopTenIcon.SetNativeSize();
		}

		public void SwitchCurrentRankMode()
		{
			// Same 0.7 s debounce as category switching, released through
			// AllowSwitchCurrentRankMode.
			if (canSwitchCurrentRankMode)
			{
				canSwitchCurrentRankMode = false;
				requestingTopTen = !requestingTopTen;
				topTenAnim.SetBool("showingTopTen", requestingTopTen);
				topTenAnim.SetTrigger("playAnimation");
				RequestRanksByCurrentRankMode();
				Invoke("AllowSwitchCurrentRankMode", 0.7f);
			}
		}

		public void AllowSwitchCurrentRankMode()
		{
			canSwitchCurrentRankMode = true;
		}

		public void AllowSwitchCurrentCategory()
		{
			canSwitchCurrentCategory = true;
		}

		/// <summary>
		/// Orders the entries by rank key, ascending, for showUpdatedRanks.
		/// </summary>
		private static int RankKeyValueCompare(KeyValuePair<int, RankInfo> a, KeyValuePair<int, RankInfo> b)
		{
			return a.Key.CompareTo(b.Key);
		}
	}

}
