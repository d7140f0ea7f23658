// The five scenes the scripts imply (Title, Description, Play, GameOver, Result), built in code from the
// objects, names, tags and fields the scripts look up, at the positions they write. Art is a blank texture named for what it shows.
using UnityEngine;

static class Scenes {
	static GameObject prefabs;   // 非アクティブな置き場: プレハブは動かず、見つからない

	/// <summary>
	/// Each builder runs inside Engine.Load, which calls Awake and then Start on the objects it
	/// made. Register must therefore run before the first Engine.Load, as the Player constructor
	/// does.
	/// </summary>
	public static void Register () {
		Engine.scenes["Title"] = TitleScene;
		Engine.scenes["Description"] = DescriptionScene;
		Engine.scenes["Play"] = PlayScene;
		Engine.scenes["GameOver"] = GameOverScene;
		Engine.scenes["Result"] = ResultScene;
	}

	static void TitleScene () {
		// Begin has to come first in every scene, because Park attaches prefabs to the container
		// Begin creates for that scene.
		Begin(7, 0, 0, -10);
		Background("title");
		Button<start>("PlayButton", 0, 2, "start", null);
		Button<explanation>("DescriptionButton", 0, 0, "explanation", null);
		Button<ranking>("RankingButton", -4, -2, "ranking", null);
		Button<goodApp>("OsusumeButton", 4, -2, "osusume", null);
		// Obj is given world positions, so the four links land at x = 4i - 10: -6, -2, 2 and 6,
		// all at y -5, under this parent.
		GameObject links = Obj("Links", 0, -5, 0, null);
		links.AddComponent<LinkGame>().links = links;
		for (int i = 1; i <= 4; i++) {
			// Each link gets a 3x1x1 non-trigger box, so a ray cast from a tap can hit it.
			Box(Art(Obj("Link" + i, 4 * i - 10, -5, 0, links), "link" + i), 3, 1, 1);
		}
		Obj("MaxScore", 0, 0, 0, null).AddComponent<MaxScore>();
		Obj("Title", 0, 0, 0, null).AddComponent<Title>();
		Obj("AndroidBackBtn", 0, 0, 0, null).AddComponent<AndroidBackBtn>();
		Obj("GameCenterInit", 0, 0, 0, null).AddComponent<GameCenterInit>();
		AdStir();
	}

	static void DescriptionScene () {
		Begin(7, 0, 0, -10);
		Button<top>("TitleButton", 0, -5, "top", null);
		Obj("ImobileIconFalse", 0, 0, 0, null).AddComponent<ImobileIconFalse>();
		AdStir();
	}

	static void PlayScene () {
		// 走るカメラ: 生成器、ミスの壁、攻撃の壁、後ろの壁を子に持つ
		GameObject cam = Begin(5, 4, 2, 0);
		cam.AddComponent<Rigidbody>();
		cam.AddComponent<AudioSource>();
		// The stage tile is parked under the inactive container, so it is skipped by Find, updates
		// and colliders until a clone is made of it. StageEnd is a child placed 8 below and 9.6
		// ahead of it.
		GameObject tile = Park(Art(Obj("Stage", 0, 0, 0, null), "stage"));
		tile.tag = "stage";
		Box(Obj("StageEnd", 0, -8, 9.6f, tile), 30, 1, 1);
		GameObject bird = Park(Obj("Bird", 0, 0, 0, null));
		bird.tag = "enemy";
		bird.AddComponent<AudioSource>();
		bird.AddComponent<Enemy>().clipHit = new AudioClip { name = "hit" };
		Box(Art(Obj("Target", 0, 0, -0.1f, bird), "target"), 1.5f, 1.5f, 1);
		Art(Obj("Body", 0, 0, 0, bird), "bird");
		Art(Obj("Princess", 0, 0, 0, bird), "princess");
		GameObject generator = Obj("Generator", 4, 2, 0, cam);
		EnemyGenerator enemies = generator.AddComponent<EnemyGenerator>();
		enemies.enemies = new GameObject[] { bird };
		enemies.enemyFolder = Obj("Enemies", 0, 0, 0, null);
		StageGenerator stages = generator.AddComponent<StageGenerator>();
		stages.stage = tile;
		stages.stageFolder = Obj("Stages", 0, 0, 0, null);
		// The attack wall starts inactive. Trigger boxes are ignored by Raycast and only produce
		// OnTriggerEnter.
		GameObject attack = Box(Obj("Attack", 4, 2, 25, cam), 60, 40, 42, true);
		attack.AddComponent<Attack>();
		attack.active = false;
		Box(Obj("Wall", 4, 2, -5, cam), 60, 40, 4, true).AddComponent<WallDestroy>();

		// UI カメラ: ライフ、スコア、エネルギー、連打ボタン
		GameObject ui = Obj("UICamera", -78, -5.4f, 0, null);
		Camera uiCamera = ui.AddComponent<Camera>();
		uiCamera.orthographicSize = 2.4f;
		ui.AddComponent<UICameraScript>();
		GameObject lifes = Obj("Lifes", -81.87f, -5, 4.25f, ui);
		lifes.AddComponent<LifeManager>().life = Park(Art(Obj("Life", 0, 0, 0, null), "life"));
		GameObject miss = Box(Obj("MissCountWall", 4, 2, 2, cam), 60, 40, 3, true);
		miss.AddComponent<AudioSource>();
		MissCountWallScript missCount = miss.AddComponent<MissCountWallScript>();
		missCount.life = lifes;
		missCount.clipDamege = new AudioClip { name = "damege" };
		Art(Obj("MissPlane", 4, 2, 2, miss), "miss").active = false;
		Obj("Score", 0, 0, 0, null).AddComponent<Score>();
		GameObject mater = Obj("EnergyMater", -74.4f, -5.1f, 4.3f, null);
		// The texture comes from the Resources folder. If no matching png is found, `as Texture`
		// gives null, and Show then prints the material name and colour instead.
		mater.AddComponent<Renderer>().material.mainTexture = Resources.Load("Textures/Play/mater0") as Texture;
		// The mash button stays hidden until a script turns it on.
		GameObject renda = Box(Art(Obj("RendaBtn", -76, -6.2f, 4.3f, null), "renda"), 2.5f, 0.8f, 0.5f);
		renda.active = false;
		AttackManager attackManager = ui.AddComponent<AttackManager>();
		attackManager.UICamera = uiCamera;
		attackManager.M_Camera = cam;
		attackManager.renda = renda;
		attackManager.rendaFinishParticle = Park(Art(Obj("RendaParticle", 0, 0, 0, null), "particle"));
		attackManager.rendaFinishParticle.tag = "RendaParticle";
		attackManager.maxLifeParticle = Park(Art(Obj("LifeParticle", 0, 0, 0, null), "particle"));
		attackManager.maxLifeParticle.tag = "LifeParticle";
		DropEnergyManager energy = ui.AddComponent<DropEnergyManager>();
		energy.energyMater = mater;
		energy.dropPrefab = Drop<DropEnergy>("DropEnergy", "dropEnergy");
		ui.AddComponent<DropLifeManager>().dropLifePrefab = Drop<DropLife>("DropLife", "dropLife");
		// This lower-case rendaBtn is a separate object from the RendaBtn art above, with its own
		// small hit box.
		Box(Obj("rendaBtn", -80.5f, -3.3f, 4.25f, null), 0.6f, 0.4f, 0.5f).AddComponent<RendaBtn>().UICamera = uiCamera;

		MainCamera main = cam.AddComponent<MainCamera>();
		main.cutinMan = Art(Obj("CutinMan", -85.6f, -5, 4, null), "cutin_chara");
		main.cutinBack = Art(Obj("CutinBack", -78, -5.4f, 4.4f, null), "cutin");
		main.syutyusen = Art(Obj("Syutyusen", -78, -5.4f, 4.45f, null), "syutyusen");
		// All three cut-in pieces start hidden.
		main.cutinMan.active = main.cutinBack.active = main.syutyusen.active = false;
		main.cutinClip = new AudioClip { name = "cutin" };
		main.uiCamera = ui;
		Obj("ImobileIconFalse", 0, 0, 0, null).AddComponent<ImobileIconFalse>();
	}

	static void GameOverScene () {
		Begin(7, 0, 0, -10);
		Background("gameover");
		Obj("GameOver", 0, 0, 0, null).AddComponent<GameOver>();
	}

	static void ResultScene () {
		// The Result scene passes its camera, so both buttons also get a UICamera.
		Camera cam = Begin(7, 0, 0, -10).camera;
		Button<UIRestartButton>("RestartButton", -3, -4, "restart", cam);
		Button<UITopButton>("TitleButton", 3, -4, "top", cam);
		GameObject newRecord = Art(Obj("NewRecord", 0, 3, 0, null), "new_record");
		newRecord.active = false;
		Obj("Result", 0, 0, 0, null).AddComponent<Result>().newRecord = newRecord;
		Obj("SendScoreRanking", 0, 0, 0, null).AddComponent<SendScoreRanking>();
		AdStir();
	}

	// プレハブ置き場と Main Camera
	static GameObject Begin (float size, float x, float y, float z) {
		// Everything parked under this inactive object reads as inactive, because the active
		// getter checks the parent. Clones made by Instantiate take only the prefab's own
		// activeSelf and have no parent, so they come out active.
		prefabs = Obj("Prefabs", 0, 0, 0, null);
		prefabs.active = false;
		GameObject cam = Obj("Main Camera", x, y, z, null);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = size;
		return cam;
	}

	static void Background (string art) {
		GameObject bg = Art(Obj("BgPlane", 0, 0, 5, null), art);
		// The _4s variant starts hidden. BgChanger is given both planes.
		GameObject bg4s = Art(Obj("BgPlane4s", 0, 0, 5, null), art + "_4s");
		bg.tag = bg4s.tag = "bgplane";
		bg4s.active = false;
		BgChanger changer = bg.AddComponent<BgChanger>();
		changer.bgPlane = bg;
		changer.bgPlane4s = bg4s;
	}

	// 下のバナー: シーンごとに AdStir が一つ作る
	static void AdStir () {
		GameObject banner = Park(Obj("AdBottom", 0, 0, 0, null));
		banner.tag = "buttomBanner";
		AdControllerButtom controller = banner.AddComponent<AdControllerButtom>();
		controller.mediaId = "YOUR_MEDIA_ID";
		controller.spotId = 1;
		controller.rotationTime = 30;
		Obj("AdStir", 0, 0, 0, null).AddComponent<AdStir>().AdBottom = banner;
	}

	static void Button<T> (string name, float x, float y, string art, Camera uiCamera) where T : MonoBehaviour, new() {
		// Because `dynamic` is used, the texture fields are resolved at run time. T must expose
		// onTexture and offTexture, and UICamera when a camera is passed, or the assignment
		// throws. UICamera is set only when a camera is given.
		dynamic button = Box(Art(Obj(name, x, y, 0, null), art + "_off"), 3, 1, 1).AddComponent<T>();
		button.onTexture = new Texture { name = art + "_on" };
		button.offTexture = new Texture { name = art + "_off" };
		if (uiCamera != null) button.UICamera = uiCamera;
	}

	static GameObject Drop<T> (string name, string tag) where T : MonoBehaviour, new() {
		// A drop is parked with a 0.5 box, and its art is named after the object itself.
		GameObject drop = Park(Box(Art(Obj(name, 0, 0, 0, null), name), 0.5f, 0.5f, 0.5f));
		drop.tag = tag;
		drop.AddComponent<AudioSource>();
		dynamic script = drop.AddComponent<T>();
		script.clipGet = new AudioClip { name = "get" };
		return drop;
	}

	static GameObject Obj (string name, float x, float y, float z, GameObject parent) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		// The position is set after parenting, so x, y and z are world coordinates that the
		// Transform turns into a local offset.
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Art (GameObject g, string texture) {
		// Art is a blank Texture that carries only a name.
		g.AddComponent<Renderer>().material.mainTexture = new Texture { name = texture };
		return g;
	}

	static GameObject Box (GameObject g, float width, float height, float depth, bool trigger = false) {
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, depth);
		// Only non-trigger boxes can be hit by Physics.Raycast. Trigger boxes take part only in
		// OnTriggerEnter.
		box.isTrigger = trigger;
		return g;
	}

	static GameObject Park (GameObject prefab) {
		prefab.transform.parent = prefabs.transform;
		return prefab;
	}
}
