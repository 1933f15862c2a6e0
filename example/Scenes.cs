// The host's part: the game's two scenes, built in code from the project's own components as the
// editor's scene files would hold them. No art: objects and boxes only, and only what the scripts
// look up or are handed.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static Image logo;

	public static void Start ()
	{
		Engine.layers ["Ground"] = 8;
		Engine.AddScene ("LoadingScene", LoadingScene);
		Engine.AddScene ("MainScene", MainScene);
		Engine.LoadFirst ();
	}

	public static void LoadingScene ()
	{
		logo = Make ("Logo", null).AddComponent<Image> ();
		LoadingScreen screen = Make ("LoadingScreen", null).AddComponent<LoadingScreen> ();
		// The engine sets a serialized private field from the scene file.
		typeof (LoadingScreen).GetField ("loadingImage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (screen, logo);
	}

	public static void MainScene ()
	{
		GameObject controller = Make ("GameController", null);
		controller.tag = "GameController";
		GameController gc = controller.AddComponent<GameController> ();
		controller.AddComponent<AdManager> ();
		gc.rowOf1 = Row (1);
		gc.rowOf2 = Row (2);
		gc.rowOf3 = Row (3);
		gc.stopWatch = Item ("StopWatch", "Untagged");
		gc.stopWatch.AddComponent<StopWatch> ();
		gc.trophy = Item ("Trophy", "Untagged");
		gc.trophy.AddComponent<Trophy> ();
		gc.pylon = Item ("Pylon", "Pylon");
		gc.powerUp = Item ("PowerUp", "PowerUp");

		GameObject p = Make ("Player", null, 0, 0.1f, 0);
		p.tag = "Player";
		p.AddComponent<Rigidbody> ();
		Box (p, 1, 1, 2, 1, false);
		Player player = p.AddComponent<Player> ();
		player.anim = p.AddComponent<Animator> ();
		player.groundCaster = Make ("GroundCaster", p, 0, -0.2f, 0);
		player.playerRagDoll = Make ("Ragdoll", p);
		player.hips = Make ("Hips", player.playerRagDoll, 0, 1, 0).AddComponent<Rigidbody> ();
		player.playerRagDoll.SetActive (false);
		player.playerRenderer = Make ("Body", p).AddComponent<SkinnedMeshRenderer> ();
		player.football = Make ("Football", p, 0.3f, 1, 0.3f);
		player.football.AddComponent<MeshRenderer> ();
		player.crowd = Sound ("Crowd");
		player.tackle = Sound ("Tackle");
		player.whistle = Sound ("Whistle");
		player.running = Sound ("Running");
		player.outOfBounds = Sound ("OutOfBounds");
		player.taunts = new AudioSource[] { Sound ("Taunt") };
		player.highScoreSound = Sound ("HighScore");
		player.trophySound = Sound ("TrophySound");
		player.stopWatchSound = Sound ("StopWatchSound");
		player.coinSound = Sound ("CoinSound");

		GameObject hud = Make ("HUD", null);
		hud.AddComponent<Canvas> ();
		player.playerScoreText = Label ("Yards", hud, "");
		player.playerCoinsText = Label ("Coins", hud, "");
		player.startButton = UIButton ("StartButton", hud);
		player.startButtonText = Label ("StartText", player.startButton.gameObject, "TOUCH TO START");
		player.pauseButton = UIButton ("PauseButton", hud);
		player.pauseSprite = new Sprite { name = "Pause" };
		player.playSprite = new Sprite { name = "Play" };
		player.restartButton = UIButton ("RestartButton", hud);
		player.scoreCard = Make ("ScoreCard", hud);
		player.scoreCardYards = Label ("CardYards", player.scoreCard, "");
		player.scoreCardHighscore = Label ("CardHighScore", player.scoreCard, "");
		player.scoreCard.SetActive (false);

		Events events = Make ("Events", null).AddComponent<Events> ();
		player.events = events;
		events.leftButton = UIButton ("LeftButton", hud);
		events.rightButton = UIButton ("RightButton", hud);
		events.jumpButton = UIButton ("JumpButton", hud);
		events.settingsCanvas = Make ("Settings", null).AddComponent<Canvas> ();
		events.t1 = Make ("Toggle1", events.settingsCanvas.gameObject).AddComponent<Toggle> ();
		events.t2 = Make ("Toggle2", events.settingsCanvas.gameObject).AddComponent<Toggle> ();
		events.t3 = Make ("Toggle3", events.settingsCanvas.gameObject).AddComponent<Toggle> ();
		events.t4 = Make ("Toggle4", events.settingsCanvas.gameObject).AddComponent<Toggle> ();
		events.settingsCanvas.gameObject.SetActive (false);
		events.noAdsImage = Make ("NoAds", hud).AddComponent<Image> ();
		events.letsGo = Sound ("LetsGo");
		events.letsGetSome = Sound ("LetsGetSome");

		Make ("FieldManager", null).AddComponent<FieldManager> ().fieldPrefab = Tile ();
		GameObject manager = Make ("GameCenterManager", null);
		manager.tag = "GameCenterManager";
		manager.AddComponent<IOSGameCenterManager> ();
		Make ("Light", null, 0, 10, 20).AddComponent<LightFollow> ().playerTransform = p.transform;
	}

	// Defenders spread across the field, each with its box, its model and an active ragdoll.
	static GameObject Row (int defenders)
	{
		GameObject row = Make ("RowOf" + defenders, null, 0, 0.1f, 0);
		row.AddComponent<DefenderRow> ();
		for (int i = 0; i < defenders; i++) {
			GameObject d = Make ("Defender", row, (i - (defenders - 1) / 2f) * 4, 0, 0);
			d.tag = "Defender";
			d.AddComponent<Animator> ();
			Box (d, 1, 1, 2, 1, true);
			Make ("Body", d).AddComponent<SkinnedMeshRenderer> ();
			GameObject ragdoll = Make ("Ragdoll", d);
			ragdoll.AddComponent<RagdollDefender> ();
			Make ("Hips", ragdoll, 0, 1, 0).AddComponent<Rigidbody> ();
			d.AddComponent<Defender> ();
		}
		return Engine.Prefab (row);
	}

	static GameObject Item (string name, string tag)
	{
		GameObject item = Make (name, null);
		item.tag = tag;
		Box (item, 0, 1, 1, 1, true);
		return Engine.Prefab (item);
	}

	// A field tile 10 long, centred on its position: ground, sidelines, a marker each yard, a coin.
	static Transform Tile ()
	{
		GameObject tile = Make ("Field", null);
		Field field = tile.AddComponent<Field> ();
		field.signs = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			field.signs [i] = Make ("Sign" + i, tile, i < 5 ? -9 : 9, 3, i % 5 * 2 - 4);
			field.signs [i].SetActive (false);
		}
		GameObject ground = Make ("Ground", tile);
		ground.layer = LayerMask.NameToLayer ("Ground");
		Box (ground, -0.4f, 16, 1, 10, false);
		for (int side = -1; side <= 1; side += 2) {
			GameObject line = Make ("OOB", tile, 7 * side, 0, 0);
			line.tag = "OOB";
			Box (line, 10, 0.2f, 20, 10, true);
		}
		for (int yard = 0; yard < 10; yard++) {
			GameObject marker = Make ("YardMarker", tile, 0, 0, yard - 4.5f);
			marker.tag = "YardMarker";
			Box (marker, 10, 14, 20, 0.1f, true);
		}
		GameObject coin = Make ("Coin", tile, 0, 0.6f, 2);
		coin.tag = "Coin";
		Box (coin, 0, 1, 1, 1, true);
		return Engine.Prefab (tile).transform;
	}

	static GameObject Make (string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	static void Box (GameObject g, float centreY, float width, float height, float length, bool trigger)
	{
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.center = new Vector3 (0, centreY, 0);
		box.size = new Vector3 (width, height, length);
		box.isTrigger = trigger;
	}

	static AudioSource Sound (string name)
	{
		return Make (name, null).AddComponent<AudioSource> ();
	}

	static Text Label (string name, GameObject parent, string text)
	{
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static Button UIButton (string name, GameObject parent)
	{
		GameObject g = Make (name, parent);
		g.AddComponent<RectTransform> ();
		g.AddComponent<Image> ();
		return g.AddComponent<Button> ();
	}
}
