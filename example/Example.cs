// The start: plays the engine's part for the four scenes that the scripts name. Each scene method makes the
// GameObjects, adds the real components of src/, sets their public fields as the editor would and loads the scene;
// Main then steps frames, sends triggers and touches as a player would, and prints what happened. The tests set up
// their scenes through the same methods.
using System;
using System.Reflection;
using UnityEngine;

public static class Example {

	static void Main () {
		Console.WriteLine ("== Start screen");
		BikeMovingScript bike = StartScreen ();
		bike.BikeAccelerate ();
		Engine.Run (1.3f);
		Console.WriteLine ("back tire " + bike.backTire.GetComponent<Rigidbody2D> ().angularVelocity + " deg/s, engine pitch " + bike.audioBikeRace.pitch);

		Console.WriteLine ("== SelectionScene");
		ShopController shop = Selection ();
		Console.WriteLine ("store inited: " + ShopController.isInited);
		shop.BuyGoldCoinInGooglePlay ("smallpack");
		Engine.Run (0.1f);

		Console.WriteLine ("== Tutorial");
		TutorialScript tutorial = Tutorial ();
		for (int i = 0; i < 3; i++) {
			Engine.Run (i == 0 ? 1.1f : 8);
			Console.WriteLine ("t1 shown: " + tutorial.t1.activeSelf + ", t2 shown: " + tutorial.t2.activeSelf);
			Tap (TouchPhase.Began, i == 0 ? 700 : 100, 100);
		}
		Engine.Run (3);

		Console.WriteLine ("== GamePlay");
		GameController game = GamePlay ();
		Collider2D body = GameObject.Find ("BikeBody").GetComponent<Collider2D> ();
		foreach (string name in new[] { "10", "50", "CheckPoint1", "CheckPoint2", "GasStation" }) {
			GameObject.Find (name).SendMessage ("OnTriggerEnter2D", body);
			Engine.Run (1);
		}
		GameObject[] levels = GameObject.FindObjectOfType<LevelController> ().levels;
		Console.WriteLine ("gold coins " + PlayerPrefs.GetInt ("GoldCoins") + ", active levels: " + string.Join (" ", Array.ConvertAll (Array.FindAll (levels, l => l.activeSelf), l => l.name)));
		Console.WriteLine ("rocks in the air: " + Engine.objects.FindAll (o => o.activeSelf && o.name == "Rock(Clone)").Count);
		while (!game.GameOver) Engine.Step ();
		Console.WriteLine ("game over at " + Time.time + " s");
	}

	// A touch that lasts one frame.
	public static void Tap (TouchPhase phase, float x, float y) {
		Engine.touches.Add (new Touch { phase = phase, position = new Vector2 (x, y) });
		Engine.Step ();
	}

	// An object with an AudioSource and the script T, each AudioClip field of T given a clip named after it.
	static T Sound<T> () where T : MonoBehaviour, new () {
		GameObject o = new GameObject (typeof (T).Name);
		o.AddComponent<AudioSource> ();
		T script = o.AddComponent<T> ();
		foreach (FieldInfo f in typeof (T).GetFields ())
			if (f.FieldType == typeof (AudioClip)) f.SetValue (script, new AudioClip (f.Name, 0.5f));
		return script;
	}

	public static BikeMovingScript StartScreen () {
		Engine.Reset ();
		BikeMovingScript bike = Sound<BikeMovingScript> ();
		bike.backTire = new GameObject ("BackTire").AddComponent<HingeJoint2D> ();
		bike.backTire.gameObject.AddComponent<Rigidbody2D> ();
		bike.audioBikeRace = new GameObject ("EngineSound").AddComponent<AudioSource> ();
		new GameObject ("StartButton").AddComponent<StartSceneScript> ();
		Engine.Step ();
		return bike;
	}

	// Loads the shop and waits for the store to connect and send the product details.
	public static ShopController Selection () {
		Engine.Reset ();
		new GameObject ("BikeMenuUI").AddComponent<BikeMenuUIController> ();
		ShopController shop = new GameObject ("Shop").AddComponent<ShopController> ();
		Engine.Run (0.1f);
		return shop;
	}

	// The sounds and the GameController that the tutorial and the race share.
	static GameController Race () {
		Sound<AudioBikeRace> ();
		Sound<AudioCoins> ();
		Sound<AudioEffect> ();
		Sound<AudioMusic> ();
		Sound<AudioRefuelGas> ();
		return new GameObject ("GameController").AddComponent<GameController> ();
	}

	public static TutorialScript Tutorial () {
		Engine.Reset ();
		Race ();
		new GameObject ("Bike").AddComponent<BikeController> ();
		TutorialScript tutorial = new GameObject ("Tutorial").AddComponent<TutorialScript> ();
		tutorial.t1 = new GameObject ("t1");
		tutorial.t2 = new GameObject ("t2");
		Engine.Step ();
		return tutorial;
	}

	public static GameController GamePlay () {
		Engine.Reset ();
		GameController game = Race ();
		new GameObject ("BikeBody") { tag = "bikebody" }.AddComponent<Collider2D> ();
		LevelController stream = new GameObject ("Levels").AddComponent<LevelController> ();
		stream.levels = new GameObject[5];
		for (int i = 0; i < stream.levels.Length; i++) {
			stream.levels[i] = new GameObject ("Level" + i);
			stream.levels[i].AddComponent<LevelVisibleController> ();
			stream.levels[i].SetActive (i < 2);
			new GameObject ("CheckPoint" + i).AddComponent<CheckPointController> ().setDefault = i == 0;
		}
		new GameObject ("10").AddComponent<tk2dSprite> ().gameObject.AddComponent<CoinController> ();
		new GameObject ("50").AddComponent<tk2dSprite> ().gameObject.AddComponent<CoinController> ();
		new GameObject ("GasStation").AddComponent<tk2dSprite> ().gameObject.AddComponent<GasController> ();
		RocksController rocks = new GameObject ("RockEmitter").AddComponent<RocksController> ();
		rocks.transform.position = new Vector3 (30, 2, 0);
		rocks.rocksTime = 0.25f;
		rocks.rock = new GameObject ("Rock");
		rocks.rock.AddComponent<Rigidbody2D> ();
		rocks.rock.AddComponent<RocksScript> ();
		rocks.rock.AddComponent<RocksDestroyScript> ();
		rocks.rock.SetActive (false);
		Engine.Step ();
		return game;
	}
}
