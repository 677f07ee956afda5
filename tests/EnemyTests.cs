/*
 * Drives the enemy and gameplay scripts through the stub engine: each test builds objects with
 * Add, Hidden, Spawn or plain GameObjects, advances time with Engine.Run or Engine.Frame, then
 * checks fields, PlayerPrefs, played sounds and transforms. BossTests shares one builder, Boss,
 * which makes a boss prefab whose createThis model ends up copied under the spawned boss. Its
 * tests read zombieState as the sign of each stage: 10 while attacking, 8 once Object01 is off,
 * and 7 once dead. PlayTests covers the pause menu, debug keys, cans, explosions and the small
 * effect scripts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : Scene {
	/// <summary>
	/// Builds a boss prefab with hp hit points. Its model carries run and attack1 clips one second
	/// long, a chain of six boxed bones ending in Bip01 Head, and an Object01 child, and is
	/// referenced through createThis. Fill runs before HP, createThis and WholeBoxCollider are set,
	/// so these assignments are the values that stand.
	/// </summary>
	static GameObject Boss(int hp) {
		var model = Hidden("ZombiePrefab");
		var animation = model.AddComponent<Animation>();
		foreach (string clip in new[] { "run", "attack1" }) animation.AddClip(new AnimationClip { length = 1 }, clip);
		Transform bone = model.transform;
		// Each new bone is parented under the previous one, so the names form one nested path; the
		// parent setter keeps each bone's world position.
		foreach (string name in "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head".Split('/'))
			bone = new GameObject(name) { transform = { parent = bone } }.AddComponent<BoxCollider>().transform;
		// Object01 is the part that the first head hit switches off in the helmet test below.
		new GameObject("Object01").transform.parent = model.transform;
		var prefab = Hidden("MASTERBoss");
		prefab.AddComponent<ZStatus>();
		prefab.AddComponent<AudioSource>();
		var boss = prefab.AddComponent<BossBasicBehavior>();
		Fill(boss);
		boss.HP = hp;
		boss.createThis = new[] { model };
		boss.WholeBoxCollider = prefab.AddComponent<BoxCollider>();
		return prefab;
	}

	[Fact]
	public void BossRunsOnItsModelAttacksThePlayerAndTakesGrenades() {
		var boss = Spawn<BossBasicBehavior>(Boss(1000));
		// The model copy keeps the (Clone) suffix that the stub's Copy gives the root of an
		// Instantiate, and it is found under the boss, so the boss parents its copy to itself.
		var model = boss.transform.Find("ZombiePrefab(Clone)").GetComponent<Animation>();
		Engine.Run(1);
		Assert.True(model.IsPlaying("run"));
		Assert.InRange(boss.transform.position.z, 3, 3.1f);
		boss.OnTriggerEnter(new GameObject("Player") { tag = "Player" }.AddComponent<BoxCollider>());
		// The state and clip are checked one frame after the player's trigger, not straight after
		// the call.
		Engine.Frame();
		Assert.Equal(10, boss.zombieState);
		Assert.True(model.IsPlaying("attack1"));
		boss.OnTriggerEnter(new GameObject("grenade(Clone)").AddComponent<BoxCollider>());
		// A collider on an object named grenade(Clone) costs 480 HP: 1000 falls to 520.
		Assert.Equal(520, boss.HP);
	}

	[Fact]
	public void HeadHitsDropTheHelmetThenKillWithARewardAndTheBossGoes() {
		var manager = Add<GameManager>("GameManager");
		var boss = Spawn<BossBasicBehavior>(Boss(900));
		// Hits of 60 then 40 on 900 HP: the first leaves the boss alive in state 8 with Object01
		// off, the second kills it, giving one point to the GameManager and one to ZombieKilled.
		boss.GotHeadHit(60);
		Assert.Equal(8, boss.zombieState);
		Assert.False(boss.transform.Find("ZombiePrefab(Clone)/Object01").gameObject.activeSelf);
		boss.GotHeadHit(40);
		Assert.Equal(7, boss.zombieState);
		Assert.Equal(1, manager.Score);
		Assert.Equal(1, PlayerPrefs.GetInt("ZombieKilled"));
		Assert.Contains(boss.ZDeadSound, AudioSource.played);
		Assert.Contains(AudioSource.played, clip => Array.IndexOf(boss.RewardSound, clip) >= 0);
		// The dead boss is still there at 2.1 s and gone by 2.3 s; the bool check uses the stub's
		// operator, which is false once destroyed.
		Engine.Run(2.1f);
		Assert.True(boss);
		Engine.Run(0.2f);
		Assert.False(boss);
	}

	[Theory]
	[InlineData("GotHit", 101, true)]
	[InlineData("GotHit", 102, false)]
	[InlineData("GotExplo", 481, true)]
	[InlineData("GotExplo", 482, false)]
	[InlineData("GotHeadHit", 901, false)]
	public void BossDiesAtItsThresholds(string hit, int hp, bool dead) {
		var boss = Spawn<BossBasicBehavior>(Boss(hp));
		// GetMethod with a name alone finds only public methods, so each hit method must be
		// public; GotExplo takes no arguments, the other two one damage value of 100.
		typeof(BossBasicBehavior).GetMethod(hit).Invoke(boss, hit == "GotExplo" ? null : new object[] { 100 });
		Assert.Equal(dead, boss.zombieState == 7);
		Assert.Equal(dead ? 1 : 0, PlayerPrefs.GetInt("ZombieKilled"));
	}

	[Theory]
	[InlineData(false, 4)]
	[InlineData(true, 16)]
	public void EnemyTurnsToItsTargetAndHitsBaseGunInAttackOncePerAttackTime(bool boss, int damage) {
		// BaseGun's ZStatus is what the enemy damages; the Player-tagged object is only what it
		// faces and triggers on.
		var player = Add<ZStatus>("BaseGun", status => status.HP = 100);
		var target = new GameObject("Player") { tag = "Player" };
		// The zombie case gets its behaviour added here; the boss prefab already has
		// BossBasicBehavior, and both get an Enemys with AttackTime 1.
		GameObject prefab = boss ? Boss(1000) : Hidden("MASTERZombie");
		if (!boss) prefab.AddComponent<ZombieBasicBehavior>();
		prefab.AddComponent<Enemys>().AttackTime = 1;
		var enemy = Spawn<Enemys>(prefab);
		target.transform.position = new Vector3(10, 0, 0);
		Engine.Run(0.5f);
		// Half a second is enough for forward to point along +x, at the target placed at x 10.
		Assert.True(enemy.transform.forward.x > 0.99f);
		((dynamic)enemy.GetComponent(boss ? "BossBasicBehavior" : "ZombieBasicBehavior")).OnTriggerEnter(target.AddComponent<BoxCollider>());
		// Timeline after the trigger: no damage at 0.45 s, one hit by 0.55 s, still one at 1.45 s,
		// a second by 1.65 s. The first strike lands about half a second in and then repeats once
		// per AttackTime of 1 s; each hit costs 4 from a zombie and 16 from the boss.
		Engine.Run(0.45f);
		Assert.Equal(100, player.HP);
		Engine.Run(0.1f);
		Assert.Equal(100 - damage, player.HP);
		Engine.Run(0.9f);
		Assert.Equal(100 - damage, player.HP);
		Engine.Run(0.2f);
		Assert.Equal(100 - 2 * damage, player.HP);
	}

	[Fact]
	public void DamageManagerMultipliesOntoItsBody() {
		var body = Add<ZStatus>("Zombie", status => status.HP = 100);
		// DamageMult 3 turns 10 damage into 30 taken from the body object's ZStatus, so 100
		// becomes 70.
		Add<DamageManager>("Head", head => { head.body = body.gameObject; head.DamageMult = 3; }).ApplyDamage(10, Vector3.forward);
		Assert.Equal(70, body.HP);
	}
}

public class PlayTests : Scene {
	static GameUI PauseMenu(string level) {
		// The level is loaded before GameUI is added, so the menu starts with that level name
		// current.
		Application.LoadLevel(level);
		return Add<GameUI>("GameUI", Fill);
	}

	[Theory]
	[InlineData("ZombieLevel02", 0.5f, true)]
	[InlineData("ZombieLevel01", 0.8f, false)]
	public void EscapeTogglesThePauseMenuWithAnAdAndTheTutorialByTheRules(string level, float sensitivity, bool adAndTutorial) {
		PlayerPrefs.SetFloat("Player Sensitivity", sensitivity);
		AdBuddizBinding.ready = true;
		GameUI ui = PauseMenu(level);
		Press(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Screen.lockCursor);
		Assert.True(ui.resumeButton.activeSelf && ui.homeButton.activeSelf && ui.sensitivebutton.activeSelf);
		Assert.Equal(adAndTutorial, ui.sensitiveTutorObj.activeSelf);
		// Showing the ad clears AdBuddizBinding.ready, so ready going false is how the shown ad is
		// detected.
		Assert.Equal(!adAndTutorial, AdBuddizBinding.ready);
		Press(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Screen.lockCursor);
		Assert.False(ui.resumeButton.activeSelf);
	}

	[Fact]
	public void TutorPauseHoldsUntilResumeAndMainMenuLeaves() {
		GameUI ui = PauseMenu("ZombieLevel02");
		var manager = Add<GameManager>("GameManager");
		ui.TutorPause();
		Engine.Run(0.1f);
		Assert.Equal(0, Time.timeScale);
		ui.PauseGame();
		// After PauseGame and GoResume, time is checked only once a frame has run.
		ui.GoResume();
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		// GoMainmenu plays menuSound, leaves the GameManager component destroyed and loads
		// MainMenu.
		ui.GoMainmenu();
		Assert.Contains(ui.menuSound, AudioSource.played);
		Assert.False(manager);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void DebugKeys() {
		var person = new GameObject("Person").AddComponent<MouseLook>();
		// The stub's Camera.main needs both the MainCamera tag and a Camera component on an active
		// object; this camera hangs under Person, and each holds a MouseLook.
		var look = new GameObject("Camera") { tag = "MainCamera", transform = { parent = person.transform } }.AddComponent<MouseLook>();
		look.gameObject.AddComponent<Camera>();
		var debug = Add<DebugOnWEB>("Debug").GetComponent<ControllerGUIDebugHUDManagerWEB>();
		Press(KeyCode.X);
		Assert.True(debug.isDebugScreen);
		Assert.False(look.enabled || person.enabled);
		Press(KeyCode.M);
		Assert.True(look.enabled && person.enabled);
		Press(KeyCode.P);
		Assert.True(debug.isPaused);
		Assert.False(look.enabled || person.enabled);
		Press(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CansCountedAndKilledWhenLeavingTheViewBeforeTheCamera() {
		var camera = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		// One frame lets both cans register, so totalCanCount reads 2.
		canScript near = Add<canScript>("can"), far = Add<canScript>("can");
		Engine.Frame();
		Assert.Equal(2, gameController.totalCanCount);
		near.OnBecameInvisible();
		// The two invisibility calls differ only in the camera's z, 0 for the first and -2 for the
		// second; just one of them counts as a kill, yet both cans are removed.
		camera.transform.position = new Vector3(0, 0, -2);
		far.OnBecameInvisible();
		Assert.Equal(1, gameController.killCanCount);
		Assert.False(near || far);
	}

	[Fact]
	public void ExplosionPushesBodiesInItsRadiusAndSounds() {
		// The BoxCollider gives each body bounds, which the stub's Physics queries match against.
		Func<float, Rigidbody> body = x => new GameObject("body") { transform = { position = new Vector3(x, 0, 0) } }.AddComponent<BoxCollider>().gameObject.AddComponent<Rigidbody>();
		// With Radius 5, the bodies at x 1 and 3 are inside and the one at x 10 is not; the nearer
		// body must end up faster, and the one at 3 must move toward +x.
		Rigidbody near = body(1), far = body(3), outside = body(10);
		Add<Explosion>("Explosion", explosion => { explosion.Force = 100; explosion.Radius = 5; explosion.Sounds = new[] { new AudioClip() }; });
		Engine.Frame();
		Assert.True(near.velocity.magnitude > far.velocity.magnitude && far.velocity.x > 0);
		Assert.Equal(0, outside.velocity.x);
		Assert.Single(AudioSource.played);
	}

	[Fact]
	public void FadeinFallsToZeroAndStays() {
		var image = Add<Image>("bg");
		Add<Fadein>("Fade", fade => fade.bg = image);
		// Alpha reads 0.5 half a second in, and two seconds later it is exactly 0, so the fade
		// stops at 0 instead of going below.
		Engine.Run(0.5f, 0.05f);
		Assert.Equal(0.5f, image.color.a, 4);
		Engine.Run(2);
		Assert.Equal(0, image.color.a);
	}

	[Fact]
	public void RandomTextureOnItsRenderer() {
		var textures = new[] { new Texture(), new Texture(), new Texture() };
		var decal = Add<GetRandomTexture>("decal", random => { random.gameObject.AddComponent<Renderer>(); random.textures = textures; });
		// Copies are spawned until one draws a different rndNr, which shows the pick is random.
		// The stub's Instantiate gives each copy its own material, so the copies' picks leave the
		// original's texture alone.
		while (Spawn<GetRandomTexture>(decal.gameObject).rndNr == decal.rndNr) { }
		Assert.Same(textures[(int)decal.rndNr], decal.GetComponent<Renderer>().material.mainTexture);
	}

	[Fact]
	public void MuzzleFlashScalesAndSpinsAtRandomEveryFrame() {
		Transform flash = Add<MuzzleFX>("flash").transform;
		HashSet<float> scales = new HashSet<float>(), spins = new HashSet<float>();
		// Over ten frames each reading must stay in range, with the z angle allowed 0.01 past 45
		// for rounding. At least two distinct values must appear for both scale and angle.
		for (int i = 0; i < 10; i++) {
			Engine.Frame();
			Assert.InRange(flash.localScale.x, 0.5f, 1.5f);
			Assert.InRange(flash.localEulerAngles.z, 0, 45.01f);
			scales.Add(flash.localScale.x);
			spins.Add(flash.localEulerAngles.z);
		}
		Assert.True(scales.Count > 1 && spins.Count > 1);
	}

	[Fact]
	public void TracerGrowsToMaxZThenHidesAndStartsShortWhenShown() {
		// With speed 0.5, the end point's z is 0.5 after 0.08 s; once its 0.05 s ActivityTime runs
		// out, the tracer's object ends up inactive.
		var trace = Add<TraceFX>("trace", t => { t.maxZ = 1; t.speed = 0.5f; t.ActivityTime = 0.05f; });
		var line = trace.GetComponent<LineRenderer>();
		Engine.Run(0.08f);
		Assert.Equal(0.5f, line.GetPosition(1).z);
		// Hiding and showing again restarts the line: one frame later z is back at 0.5, and 0.04 s
		// more leaves the object inactive.
		trace.gameObject.SetActive(false);
		trace.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal(0.5f, line.GetPosition(1).z);
		Engine.Run(0.04f);
		Assert.False(trace.gameObject.activeSelf);
	}

	[Fact]
	public void FollowerCatchesUpInXAndY() {
		var target = new GameObject("target") { transform = { position = new Vector3(10, 5, 0) } };
		// The follower starts at z -7. Only x and y are compared with the target's 10 and 5, to
		// one decimal place after three seconds.
		Transform follower = Add<SmoothFollow2D>("camera", follow => { follow.target = target.transform; follow.transform.position = new Vector3(0, 0, -7); }).transform;
		Engine.Run(3);
		Assert.Equal(10, follower.position.x, 1);
		Assert.Equal(5, follower.position.y, 1);
	}

	[Fact]
	public void TiltPushesTheBallAndItRollsAsItMoves() {
		Transform ball = Add<RollABall>("ball", roll => { roll.speed = 500; roll.gameObject.AddComponent<BoxCollider>(); }).transform;
		Input.acceleration = new Vector3(0, 1, 0);
		Engine.Run(1);
		Assert.True(ball.position.x < -1);
		// The z angle must equal distance / π × 360, mod 360, to the nearest degree: one full turn
		// per π units rolled, the circumference of a ball one unit across. For x = -2 that is
		// about 229°.
		Assert.Equal(-ball.position.x / Mathf.PI * 360 % 360, ball.localEulerAngles.z, 0);
	}

	[Fact]
	public void MuffGeneratorSpawnsAnActiveRotatedCopySentForward() {
		// The bullet prefab carries the Rigidbody that receives the launch velocity.
		var bullet = Hidden("bullet");
		bullet.AddComponent<Rigidbody>();
		Add<MuffGenerator>("muzzle", muzzle => { muzzle.muff = bullet; muzzle.muffSpeed = 5; muzzle.muffRotation = new Vector3(0, 90, 0); muzzle.activateOnAwake = true; });
		Engine.Frame();
		// The stub's GameObject.Find matches only objects active in the hierarchy, so finding the
		// copy proves it is active.
		var copy = GameObject.Find("bullet(Clone)");
		Assert.Equal(90, copy.transform.localEulerAngles.y, 2);
		// The speed lies along z while the copy is turned 90° about y, so it does not follow the
		// copy's own forward.
		Assert.Equal(5, copy.GetComponent<Rigidbody>().velocity.z, 2);
	}
}
