using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is shared static state: one test at a time, and each scene method of the example resets it.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// Fires the named pickup or checkpoint as if the bike body hit it: SendMessage runs
	/// OnTriggerEnter2D on every component of the found object, passing BikeBody's collider, which
	/// is tagged bikebody.
	/// </summary>
	static void Trigger (string name) {
		GameObject.Find (name).SendMessage ("OnTriggerEnter2D", GameObject.Find ("BikeBody").GetComponent<Collider2D> ());
	}

	/// <summary>
	/// A taken pickup ends fully transparent and above y 15. The coin and gas tests check this a
	/// second or more after the pickup.
	/// </summary>
	static void AssertRoseAndFaded (string name) {
		GameObject pickup = GameObject.Find (name);
		Assert.Equal (0, pickup.GetComponent<tk2dSprite> ().color.a);
		Assert.True (pickup.transform.position.y > 15);
	}

	static AudioSource Source (Component script) {
		return script.GetComponent<AudioSource> ();
	}

	[Fact]
	public void StartBikeSpinsTheTireRevsAndLoadsTheSelectionScene () {
		BikeMovingScript bike = Example.StartScreen ();
		bike.BikeAccelerate ();
		Assert.Same (bike.acOnClick, Source (bike).clip);
		Assert.True (Source (bike).isPlaying);
		// Run(1.1) followed by Run(0.2) pins the switch to SelectionScene to between 1.1 and 1.3 s
		// after the press. The name is cleared afterwards, so the direct GotoSelectionScene call
		// is seen on its own.
		Engine.Run (1.1f);
		Assert.Equal ("", Application.loadedLevelName);
		Engine.Run (0.2f);
		Assert.Equal ("SelectionScene", Application.loadedLevelName);
		Assert.InRange (bike.backTire.GetComponent<Rigidbody2D> ().angularVelocity, -4000 - 5500 / 60f, -4000);
		Assert.InRange (bike.audioBikeRace.pitch, 1.5f, 1.52f);

		Application.loadedLevelName = "";
		GameObject.FindObjectOfType<StartSceneScript> ().GotoSelectionScene ();
		Assert.Equal ("SelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialHintsFollowTouchesAndGamePlayLoadsAt20Seconds () {
		TutorialScript tutorial = Example.Tutorial ();
		Engine.Run (1.1f);
		Assert.True (tutorial.t1.activeSelf);
		Example.Tap (TouchPhase.Began, 700, 100);
		Engine.Run (8);
		Assert.False (tutorial.t1.activeSelf);
		Assert.True (tutorial.t2.activeSelf);
		Example.Tap (TouchPhase.Began, 100, 100);
		Engine.Run (8);
		Assert.False (tutorial.t1.activeSelf || tutorial.t2.activeSelf);

		AudioBikeRace.instance.IsBikeAccelerate = true;
		Example.Tap (TouchPhase.Ended, 700, 100);
		Assert.False (AudioBikeRace.instance.IsBikeAccelerate);
		AudioEffect.instance.PlayBikeBrake ();
		Example.Tap (TouchPhase.Ended, 100, 100);
		Assert.False (Source (AudioEffect.instance).isPlaying);

		Assert.Equal ("", Application.loadedLevelName);
		// About 17.2 s have passed here, so Run(3) covers the 20 s mark that the test name gives
		// for loading GamePlay.
		Engine.Run (3);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialIgnoresTouchesOnTheUpperRight () {
		TutorialScript tutorial = Example.Tutorial ();
		Engine.Run (1.1f);
		AudioBikeRace.instance.IsBikeAccelerate = true;
		// y 400 of 480 is in the upper right; touches there must change neither the hint nor the
		// accelerate flag.
		Example.Tap (TouchPhase.Began, 700, 400);
		Example.Tap (TouchPhase.Ended, 700, 400);
		Engine.Run (8);
		Assert.True (tutorial.t1.activeSelf);
		Assert.False (tutorial.t2.activeSelf);
		Assert.True (AudioBikeRace.instance.IsBikeAccelerate);
	}

	[Fact]
	public void CoinAddsItsValueOnceThenRisesAndFades () {
		Example.GamePlay ();
		Trigger ("50");
		Assert.Equal (50, PlayerPrefs.GetInt ("GoldCoins"));
		Assert.Same (AudioCoins.instance.audioGetCoin, Source (AudioCoins.instance).oneShot);
		// The second trigger hits the same pickup a second later and must not add its 50 again.
		Engine.Run (1);
		Trigger ("50");
		Assert.Equal (50, PlayerPrefs.GetInt ("GoldCoins"));
		AssertRoseAndFaded ("50");
	}

	[Fact]
	public void GasStationRefillsOnceThenRisesAndFades () {
		GameController game = Example.GamePlay ();
		// After 45 s the tank holds 100 - 45 * 2 = 10. Refilled to 100, it holds 80 after ten more
		// seconds, so the game cannot be over.
		Engine.Run (45);
		Trigger ("GasStation");
		AudioSource refuel = Source (AudioRefuelGas.instance);
		Assert.Same (AudioRefuelGas.instance.audioRefuelGas, refuel.oneShot);
		Engine.Run (10);
		Assert.False (game.GameOver);
		refuel.Stop ();
		Trigger ("GasStation");
		Assert.False (refuel.isPlaying);
		AssertRoseAndFaded ("GasStation");
	}

	[Fact]
	public void EmptyGasEndsTheGameAndSilencesTheAlertAndEngine () {
		GameController game = Example.GamePlay ();
		AudioSource alert = Source (AudioRefuelGas.instance);
		// At 39 s the tank holds 22, above lowGas 20, so there is no alert; by 41 s it holds 18
		// and the alert loops.
		Engine.Run (39);
		Assert.False (alert.isPlaying);
		Engine.Run (2);
		Assert.True (alert.isPlaying && alert.loop);
		Assert.Same (AudioRefuelGas.instance.audioGasAlert, alert.clip);
		while (!game.GameOver) Engine.Step ();
		// The tank started at 100 and burns 2 per second, so it empties at 50 s, give or take a
		// frame.
		Assert.InRange (Time.time, 49.9f, 50.1f);
		AudioSource music = Source (AudioMusic.instance);
		Assert.Same (AudioMusic.instance.gameOverClip, music.oneShot);
		Assert.False (alert.isPlaying);

		AudioBikeRace.instance.IsBikeAccelerate = true;
		float pitch = Source (AudioBikeRace.instance).pitch;
		Engine.Run (0.6f);
		Assert.Equal (pitch, Source (AudioBikeRace.instance).pitch);
		Assert.False (music.isPlaying);
		Assert.False (alert.isPlaying);
	}

	[Fact]
	public void CheckPointCountsTheBikeBodyOnce () {
		Example.GamePlay ();
		GameObject.Find ("CheckPoint1").SendMessage ("OnTriggerEnter2D", new GameObject ("Rock").AddComponent<Collider2D> ());
		Assert.Equal (0, PlayerPrefs.GetInt ("CheckPointLevel"));
		Trigger ("CheckPoint1");
		Trigger ("CheckPoint1");
		Trigger ("CheckPoint2");
		Assert.Equal (2, PlayerPrefs.GetInt ("CheckPointLevel"));
		// CheckPoint0 is the one built with setDefault set, and passing it puts CheckPointLevel
		// back to 0.
		Trigger ("CheckPoint0");
		Assert.Equal (0, PlayerPrefs.GetInt ("CheckPointLevel"));
	}

	[Fact]
	public void LevelsNextToTheCheckPointLevelAreTheOnlyActiveOnes () {
		Example.GamePlay ();
		GameObject[] levels = GameObject.FindObjectOfType<LevelController> ().levels;
		Trigger ("CheckPoint1");
		Trigger ("CheckPoint2");
		// There are five levels, with 0 and 1 active at load; after CheckPoint2 is reached, levels
		// 1 to 3 must be the active ones.
		Engine.Run (0.35f);
		Assert.Equal (new[] { false, true, true, true, false }, levels.Select (l => l.activeSelf));
	}

	[Fact]
	public void RocksLeaveTheEmitterInTurnAndFallBackAfterASecond () {
		Example.GamePlay ();
		Vector3 emitter = GameObject.FindObjectOfType<RocksController> ().transform.position;
		List<GameObject> rocks = Engine.objects.FindAll (o => o.name == "Rock(Clone)");
		// Twenty inactive clones of the template rock exist after the first frame. With the
		// rocksTime of 0.25 that GamePlay sets, four are expected in flight after 2.1 s, each
		// still at the emitter.
		Assert.Equal (20, rocks.Count);
		Assert.DoesNotContain (rocks, r => r.activeSelf);
		Engine.Run (2.1f);
		List<GameObject> flying = rocks.FindAll (r => r.activeSelf);
		Assert.Equal (4, flying.Count);
		foreach (GameObject rock in flying) {
			Assert.Equal (emitter, rock.transform.position);
			Assert.InRange (rock.GetComponent<Rigidbody2D> ().velocity.x, -19, -10);
			Assert.InRange (rock.GetComponent<Rigidbody2D> ().velocity.y, 15, 19);
		}
	}

	[Fact]
	public void EnginePitchClimbsWhileAcceleratingAndFallsBackToOne () {
		Example.GamePlay ();
		AudioBikeRace race = AudioBikeRace.instance;
		AudioSource ac = Source (race);
		Assert.True (ac.loop && ac.isPlaying);
		Assert.Same (race.audioBikeAccelerate, ac.clip);
		race.IsBikeAccelerate = true;
		Engine.Run (1);
		// After one second of accelerating, the pitch is expected to be between 2.5 and 2.54, then
		// to fall back to exactly 1 within two seconds of letting go.
		Assert.InRange (ac.pitch, 2.5f, 2.54f);
		race.IsBikeAccelerate = false;
		Engine.Run (0.5f);
		Assert.InRange (ac.pitch, 1.95f, 2.1f);
		Engine.Run (1.5f);
		Assert.Equal (1, ac.pitch);
		race.Stop ();
		Assert.False (ac.isPlaying);
		race.Play ();
		Assert.True (ac.isPlaying);
	}

	[Fact]
	public void CoinSoundGoesToTheEffectsWhileOneStillPlays () {
		Example.GamePlay ();
		AudioCoins coins = AudioCoins.instance;
		coins.PlayGetCoin ();
		Assert.Same (coins.audioGetCoin, Source (coins).oneShot);
		coins.PlayGetCoin ();
		Assert.Same (AudioEffect.instance.audioGetCoin, Source (AudioEffect.instance).oneShot);
		coins.PlayCountCoin ();
		Assert.Same (coins.audioCoinCoin, Source (coins).oneShot);
	}

	[Fact]
	public void EffectsCutOffOrWaitForWhatPlays () {
		Example.GamePlay ();
		AudioEffect effect = AudioEffect.instance;
		AudioSource ac = Source (effect);
		effect.PlayBikeIdle ();
		Assert.Same (effect.audioBikeIdle, ac.oneShot);
		effect.PlayBikeAccelerate ();
		effect.PlayGetCoin ();
		effect.PlaySplash ();
		// While the idle sound plays, the accelerate, coin and splash sounds are dropped; click,
		// brake, crash, bone break and fall each cut in.
		Assert.Same (effect.audioBikeIdle, ac.oneShot);
		effect.PlayOnClick ();
		Assert.Same (effect.audioOnClick, ac.oneShot);
		effect.PlayBikeBrake ();
		Assert.Same (effect.audioBikeBrake, ac.oneShot);
		effect.PlayBikeCrash ();
		Assert.Same (effect.audioBikeCrash, ac.oneShot);
		effect.PlayBodyBonesBreak ();
		Assert.Same (effect.audioBodyBonesBreak, ac.oneShot);
		effect.RiderFall ();
		Assert.Same (effect.audioBodyFall, ac.oneShot);
		effect.StopAudioEffect ();
		Assert.False (ac.isPlaying);
		effect.RiderFall ();
		Assert.False (ac.isPlaying);
		effect.PlaySplash ();
		Assert.Same (effect.audioSplash, ac.oneShot);
	}

	[Fact]
	public void MusicPlaysTheGameplayClipThenGameOver () {
		Example.GamePlay ();
		AudioMusic music = AudioMusic.instance;
		AudioSource ac = Source (music);
		Assert.Same (music.gamePlayClip, ac.clip);
		Assert.True (ac.isPlaying);
		music.PlayGameOver ();
		Assert.Same (music.gameOverClip, ac.oneShot);
		music.StopMusic ();
		Assert.False (ac.isPlaying);
	}

	[Fact]
	public void GasAlertWaitsForTheRefuelSoundAndLoops () {
		Example.GamePlay ();
		AudioRefuelGas gas = AudioRefuelGas.instance;
		AudioSource ac = Source (gas);
		gas.PlayGetGas ();
		Assert.Same (gas.audioRefuelGas, ac.oneShot);
		// The alert waits while the 0.5 s refuel clip sounds, which is the length Example's Sound
		// gives every clip; after 0.6 s it starts and loops.
		gas.PlayGasAlert ();
		Assert.False (ac.loop);
		Engine.Run (0.6f);
		gas.PlayGasAlert ();
		Assert.True (ac.isPlaying && ac.loop);
		Assert.Same (gas.audioGasAlert, ac.clip);
		gas.Stop ();
		Assert.False (ac.isPlaying);
		gas.Play ();
		Assert.True (ac.isPlaying);
	}

	[Fact]
	public void ShopConnectsAndAnUnpaidPurchaseCreditsNothing () {
		ShopController shop = Example.Selection ();
		Assert.True (ShopController.isInited);
		shop.BuyGoldCoinInGooglePlay ("smallpack");
		Engine.Step ();
		Assert.Contains ("Product Purchase Failed: 6 Not paid", Engine.log);
		Assert.Equal (0, PlayerPrefs.GetInt ("GoldCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("removeads"));
		ShopController.consume ("smallpack");
		Engine.Step ();
		Assert.DoesNotContain (Engine.log, l => l.StartsWith ("Product Consumed"));
	}

	[Fact]
	public void PaidPurchasesCreditCoinsOrUnlockAllAndCanBeConsumed () {
		Example.Selection ();
		foreach (string sku in new[] { "smallpack", "specialpack", "ultimatepack", "unlockall" }) {
			// Each purchase clears payNextPurchase, so it is set again before every SKU.
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.payNextPurchase = true;
			ShopController.purchase (sku);
			Engine.Step ();
		}
		// The three coin packs together credit 6,650,000 coins; unlockall sets
		// UnlockAllBikeAndStage, and removeads ends at 1.
		Assert.Equal (6650000, PlayerPrefs.GetInt ("GoldCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockAllBikeAndStage"));
		Assert.Equal (1, PlayerPrefs.GetInt ("removeads"));
		Assert.Contains ("notify: Thank you, 1,400,000 Gold Coins Purchased.", Engine.log);
		ShopController.consume ("specialpack");
		Engine.Step ();
		Assert.Contains ("Product Consumed: specialpack\n Full Response: {\"productId\":\"specialpack\"}", Engine.log);
	}

	[Fact]
	public void LevelVisibleControllerLogsThatItsLevelIsActive () {
		Example.GamePlay ();
		Assert.Equal (2, Engine.log.Count (l => l == "True"));
	}
}
