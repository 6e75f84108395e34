/*
 * Holds the achievement IDs and links the game to Game Center on iPhone and to Google Play
 * elsewhere, through a static Instance set in Awake. IOSAchievementsInit registers every ID with
 * Game Center, and ANDROIDAchievementsInit asks Google Play to load its achievement list and logs
 * how many there are. ShowAllAchievements opens the platform's achievement screen, signing in to
 * Game Center first on iPhone. UnlockAchievement works only through Google Play with a signed-in
 * player, and each successful unlock is marked true in MainController's player data under its
 * achievement ID.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

using System.Linq;

using SA.Common.Pattern;
using SA.Common.Data;
using SA.Common.Models;

using System;


public class MPlatform_Achievements : MonoBehaviour
{


	/// <summary>
	/// Set to whichever instance ran Awake last, and callers reach this component through it, so
	/// that Awake must have run first.
	/// </summary>
	public static MPlatform_Achievements Instance;

	/// <summary>
	/// Each constant is passed unchanged to the platform as an achievement ID, so it has to match
	/// the ID set up on that platform.
	/// </summary>
	public const string ACH_LEAGUE_1 = "YOUR_ACHIEVEMENT_ID_LEAGUE_1";
	public const string ACH_LEAGUE_2 = "YOUR_ACHIEVEMENT_ID_LEAGUE_2";
	public const string ACH_LEAGUE_3 = "YOUR_ACHIEVEMENT_ID_LEAGUE_3";
	public const string ACH_LEAGUE_4 = "YOUR_ACHIEVEMENT_ID_LEAGUE_4";
	public const string ACH_LEAGUE_0 = "YOUR_ACHIEVEMENT_ID_LEAGUE_0";

	public const string ACH_LEVEL_STREET_SCAMS = "YOUR_ACHIEVEMENT_ID_LEVEL_STREET_SCAMS"; 
	public const string ACH_LEVEL_ILEGAL_BETS = "YOUR_ACHIEVEMENT_ID_LEVEL_ILEGAL_BETS"; 
	public const string ACH_LEVEL_ILEGAL_FAIR_GROUND = "YOUR_ACHIEVEMENT_ID_LEVEL_ILEGAL_FAIR_GROUND"; 
	public const string ACH_LEVEL_ILEGAL_SPORTS_BETS = "YOUR_ACHIEVEMENT_ID_LEVEL_ILEGAL_SPORTS_BETS"; 
	public const string ACH_LEVEL_CLANDESTINE_CASINO = "YOUR_ACHIEVEMENT_ID_LEVEL_CLANDESTINE_CASINO"; 
	public const string ACH_LEVEL_STREET = "YOUR_ACHIEVEMENT_ID_LEVEL_STREET"; 
	public const string ACH_LEVEL_RACING_BETS = "YOUR_ACHIEVEMENT_ID_LEVEL_RACING_BETS"; 
	public const string ACH_LEVEL_FAIR_GROUND = "YOUR_ACHIEVEMENT_ID_LEVEL_FAIR_GROUND"; 
	public const string ACH_LEVEL_SPORTS_BETS = "YOUR_ACHIEVEMENT_ID_LEVEL_SPORTS_BETS"; 
	public const string ACH_LEVEL_SMALL_CASINO = "YOUR_ACHIEVEMENT_ID_LEVEL_SMALL_CASINO"; 
	public const string ACH_LEVEL_CASINO = "YOUR_ACHIEVEMENT_ID_LEVEL_CASINO"; 
	public const string ACH_LEVEL_HOTEL_CASINO = "YOUR_ACHIEVEMENT_ID_LEVEL_HOTEL_CASINO"; 

	public const string ACH_ADD_A_FRIEND = "YOUR_ACHIEVEMENT_ID_ADD_A_FRIEND"; 
	public const string ACH_MINIGAME_BOX = "YOUR_ACHIEVEMENT_ID_MINIGAME_BOX"; 

	public const string ACH_UPGRADE_ALL_100 = "YOUR_ACHIEVEMENT_ID_UPGRADE_ALL_100"; 
	public const string ACH_UPGRADE_ALL_300 = "YOUR_ACHIEVEMENT_ID_UPGRADE_ALL_300"; 
	public const string ACH_UPGRADE_ALL_666 = "YOUR_ACHIEVEMENT_ID_UPGRADE_ALL_666"; 
	public const string ACH_UPGRADE_ALL_1500 = "YOUR_ACHIEVEMENT_ID_UPGRADE_ALL_1500"; 
	public const string ACH_UPGRADE_ALL_2500 = "YOUR_ACHIEVEMENT_ID_UPGRADE_ALL_2500"; 

	public const string ACH_WIN_FIRST_MILLION = "YOUR_ACHIEVEMENT_ID_WIN_FIRST_MILLION"; 
	public const string ACH_WIN_FIRST_BILLION = "YOUR_ACHIEVEMENT_ID_WIN_FIRST_BILLION"; 
	public const string ACH_WIN_FIRST_TRILLION = "YOUR_ACHIEVEMENT_ID_WIN_FIRST_TRILLION"; 
	public const string ACH_WIN_GOOGOL = "YOUR_ACHIEVEMENT_ID_WIN_GOOGOL"; 
	public const string ACH_SELL_EMPIRE = "YOUR_ACHIEVEMENT_ID_SELL_EMPIRE"; 

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// This only registers the IDs and neither signs in nor unlocks anything. No code in this class
	/// calls it, so it runs only when other code calls it.
	/// </summary>
	public void IOSAchievementsInit () {
		GameCenterManager.RegisterAchievement ( ACH_LEAGUE_1 );
		GameCenterManager.RegisterAchievement ( ACH_LEAGUE_2 );
		GameCenterManager.RegisterAchievement ( ACH_LEAGUE_3 );
		GameCenterManager.RegisterAchievement ( ACH_LEAGUE_4 );
		GameCenterManager.RegisterAchievement ( ACH_LEAGUE_0 );
		
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_STREET_SCAMS );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_ILEGAL_BETS );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_ILEGAL_FAIR_GROUND );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_ILEGAL_SPORTS_BETS );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_CLANDESTINE_CASINO );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_STREET );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_RACING_BETS );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_FAIR_GROUND );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_SPORTS_BETS );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_SMALL_CASINO );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_CASINO );
		GameCenterManager.RegisterAchievement ( ACH_LEVEL_HOTEL_CASINO );

		GameCenterManager.RegisterAchievement ( ACH_ADD_A_FRIEND );
		GameCenterManager.RegisterAchievement ( ACH_MINIGAME_BOX );

		GameCenterManager.RegisterAchievement ( ACH_UPGRADE_ALL_100 );
		GameCenterManager.RegisterAchievement ( ACH_UPGRADE_ALL_300 );
		GameCenterManager.RegisterAchievement ( ACH_UPGRADE_ALL_666 );
		GameCenterManager.RegisterAchievement ( ACH_UPGRADE_ALL_1500 );
		GameCenterManager.RegisterAchievement ( ACH_UPGRADE_ALL_2500 );
		
		GameCenterManager.RegisterAchievement ( ACH_WIN_FIRST_MILLION );
		GameCenterManager.RegisterAchievement ( ACH_WIN_FIRST_BILLION );
		GameCenterManager.RegisterAchievement ( ACH_WIN_FIRST_TRILLION );
		GameCenterManager.RegisterAchievement ( ACH_WIN_GOOGOL );
		GameCenterManager.RegisterAchievement ( ACH_SELL_EMPIRE );
	}

	public void ANDROIDAchievementsInit () {
		// The handler is subscribed before the load starts, so the result reaches
		// OnAchivmentsLoaded. The loaded list is only counted in the log and is not stored here.
		GooglePlayManager.ActionAchievementsLoaded += OnAchivmentsLoaded;
		GooglePlayManager.Instance.LoadAchievements();
	}

	public void ShowAllAchievements () {
		// On iOS the achievements are Game Center's: sign in first, and OnGameCenterReInit shows them
		// once, however many taps came before the sign-in answered.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			GameCenterManager.OnAuthFinished -= OnGameCenterReInit;
			GameCenterManager.OnAuthFinished += OnGameCenterReInit;
			GameCenterManager.Init();
			return;
		}
		// Every platform other than iPhone takes the Google Play path, which needs a signed-in
		// player. Without one, the message keyed no_socialGP is shown instead of the achievement
		// UI.
		if (GooglePlayManager.Instance.player != null) {
			GooglePlayManager.Instance.ShowAchievementsUI();
		} else {

			Renmera_script.ShowMessage ("no_socialGP");
		}
	}

	private void OnGameCenterReInit(Result res) {

		// The handler is removed before it acts, so a later authentication event from another Init
		// call does not open the screen again. The next tap subscribes it again.
		GameCenterManager.OnAuthFinished -= OnGameCenterReInit;

		if (res.IsSucceeded) {
			GameCenterManager.ShowAchievements();
		} else {
			Renmera_script.ShowMessage ("no_socialGC");
		}
	}

	/// <summary>
	/// This resets through Google Play only. The flags that OnAchievementUpdated saved in PData are
	/// not cleared here.
	/// </summary>
	public void ResetAchievements () {
		GooglePlayManager.Instance.ResetAllAchievements();
	}


	public void UnlockAchievement (string achvID) {

		// Without a signed-in Google Play player the call does nothing: no unlock is sent, no flag
		// is saved, and there is no Game Center branch.
		if(GooglePlayManager.Instance.player != null) {
			// The handler is removed before it is added, so it is subscribed once however many
			// unlocks are in flight, and it stays subscribed to save each of their results.
			GooglePlayManager.ActionAchievementUpdated -= OnAchievementUpdated;
			GooglePlayManager.ActionAchievementUpdated += OnAchievementUpdated;
			GooglePlayManager.Instance.UnlockAchievementById( achvID );
		}

	}

	/// <summary>
	/// One-shot handler for ANDROIDAchievementsInit. It removes itself first, so a later call to
	/// that method subscribes it afresh.
	/// </summary>
	void OnAchivmentsLoaded(GooglePlayResult result) {
		GooglePlayManager.ActionAchievementsLoaded -= OnAchivmentsLoaded;

		if(result.IsSucceeded) {
			Debug.Log("Total Achievements:" + GooglePlayManager.Instance.Achievements.Count);
		} else {
			Debug.LogError("Load Achievements error: " + result.Message);
		}
	}

	/// <summary>
	/// Stays subscribed, so when several unlocks are in flight each result is saved.
	/// </summary>
	void OnAchievementUpdated(GP_AchievementResult result) {
		if(result.IsSucceeded) {
			// The flag is stored under the ID that Google Play returns in the result, not the
			// string passed to UnlockAchievement. A failed update leaves the entry unchanged and
			// is only logged.
			MainController.instance.PData.ArrMPlatformAchievements[result.achievementId] = true;
		} else {
			Debug.Log("********** ACHIEVEMENT UPDATE ERROR: " + result.Message);
		}
	}

}
