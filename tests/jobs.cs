/*
 * Each test starts a scene through host.start, types commands through host.run and then checks
 * component fields, Engine statics and the status line. Engine.log is cleared only by host.start
 * and never by run, so log counts cover everything since the test's last play. PlayerPrefs is
 * never reset, so tests that read HighScore set it first. Waits round to frames of 1/64 s, so
 * times are chosen to fall clearly before or after an event.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// What the game does, played through example/ as a player types it. The engine's state is static:
// one class, so xunit runs these one at a time.
public class jobs {
	/// <summary>
	/// Takes the first object with the name and its first component of type T, and throws if no
	/// object has that name.
	/// </summary>
	static T get<T>(string name) where T : Component => (T) GameObject.Find(name).GetComponent(typeof(T));

	/// <summary>
	/// Returns the output of the last command, or null when no commands are given.
	/// </summary>
	static string play(string scene, params string[] commands) {
		host.start(scene);
		string line = null;
		foreach (var command in commands) line = host.run(command);
		return line;
	}

	/// <summary>
	/// Clones the pick-up prefab that carries T at the origin, without waiting for the spawner's
	/// timer. The clone's name, e.g. "jumpPoint(Clone)", is what hit looks for.
	/// </summary>
	static GameObject drop<T>() => (GameObject) Object.Instantiate(get<spawnPoint>("pickUpSpawner").spawnPoints.First(p => p.GetComponent(typeof(T))), new Vector3(), Quaternion.identity);

	[Fact]
	public void splash_loads_menu_after_two_seconds() {
		// 1.95 s is 125 frames (1.953125 s), still in splash, and the next 0.1 s adds 6 frames,
		// ending past 2 s.
		Assert.StartsWith("splash |", play("splash", "wait 1.95"));
		Assert.StartsWith("menu |", host.run("wait 0.1"));
	}

	[Fact]
	public void buttons_load_levels_pause_restart_and_quit() {
		play("menu", "click PlayNight");
		// Index 3 in the host's level list is gameNightMode, loaded at the end of the click's
		// frame.
		Assert.Equal(3, Application.loadedLevel);
		host.run("click Menu");
		Assert.Equal(1, Application.loadedLevel);
		host.run("click Play");
		host.run("wait 1");
		Assert.Equal(2, Application.loadedLevel);
		host.run("click Pause");
		var score = get<point>("points").Score;
		var timer = get<CubeSpawner>("cubeSpawner").timer;
		host.run("wait 1");
		// With timeScale 0, Frame's deltaTime is 0, so score and spawn timer must stay where they
		// were.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(score, get<point>("points").Score);
		Assert.Equal(timer, get<CubeSpawner>("cubeSpawner").timer);
		host.run("click restart");
		Assert.Equal(2, Application.loadedLevel);
		// The restart load runs at the end of the click's frame and resets level time after that
		// frame's advance.
		Assert.Equal(0, Time.timeSinceLevelLoad);
		host.run("wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(9, get<point>("points").Score);
		host.run("click exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void restart_scene_loads_game() {
		Assert.StartsWith("game |", play("restart", "wait 0.02"));
	}

	[Fact]
	public void menu_shows_the_build_version() {
		Assert.EndsWith("| v1.0", play("menu", "wait 0.1"));
	}

	[Fact]
	public void jump_on_ground_in_the_air_only_with_air_jumps_and_never_dead() {
		play("game", "wait 1", "space");
		var player = get<controll>("Player");
		Assert.Equal(8, player.obj.velocity.y);
		Assert.True(player.isFall);
		Assert.Contains("Air jump: 0", host.run("space"));
		// The second space found no air jumps left, so only the first jump played wind.
		Assert.Single(Engine.log, "play wind");
		player.doubleJump = 3;
		host.run("tap");
		Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
		host.run("wait 0.02");
		Input.touches = new[] { new Touch { phase = TouchPhase.Stationary } };
		host.run("wait 0.5");
		Input.touches = new Touch[0];
		// The tap's Began and the held Began each spend one air jump (3 to 1), while Stationary
		// frames spend none, which gives the three wind sounds.
		Assert.Equal(1, player.doubleJump);
		Assert.Equal(3, Engine.log.Count(entry => entry == "play wind"));
		player.alive = false;
		host.run("space");
		// With alive false, space must not spend the remaining air jump.
		Assert.Equal(1, player.doubleJump);
	}

	[Fact]
	public void landing_only_for_the_sphere() {
		// 5.1 s is 326 frames (5.09375 s), just past the first box at 5 s. The box touching ground
		// must not land the player.
		play("game", "wait 5.1", "space", "hit box(Clone) ground");
		var player = get<controll>("Player");
		Assert.True(player.isFall);
		host.run("hit Sphere ground");
		Assert.False(player.isFall);
		Assert.Contains("play hit", Engine.log);
	}

	[Fact]
	public void rolling_sound_is_muted_in_the_air() {
		play("game", "space");
		Assert.True(get<AudioSource>("Player").mute);
		host.run("hit Sphere ground");
		Assert.False(get<AudioSource>("Player").mute);
	}

	[Fact]
	public void obstacles_come_at_five_seconds_then_every_one_to_two() {
		play("game", "wait 4.95");
		Assert.Null(GameObject.Find("box(Clone)"));
		host.run("wait 0.1");
		var box = GameObject.Find("box(Clone)");
		Assert.Equal(get<CubeSpawner>("cubeSpawner").spawnPosition, box.position);
		Assert.Equal(-6 * get<speedUp>("EventSystem").speed, ((Rigidbody) box.GetComponent(typeof(Rigidbody))).velocity.x);
		// 1.15 s rounds to 74 frames and 0.8 s to 51, so the second box falls after the first and
		// before the sum passes 2 s.
		host.run("wait 1.15");
		Assert.Single(Engine.objects, o => o.tag == "box");
		host.run("wait 0.8");
		Assert.Equal(2, Engine.objects.Count(o => o.tag == "box"));
	}

	[Fact]
	public void pick_ups_come_between_min_and_max_time() {
		play("game", "wait 0.02");
		var spawner = get<spawnPoint>("pickUpSpawner");
		Assert.InRange(spawner.respawn, 10, 19);
		host.run($"wait {spawner.respawn - 0.1}");
		Assert.DoesNotContain(Engine.objects, o => o.tag == "point");
		host.run("wait 0.2");
		Assert.Equal(spawner.spawnPoints[spawner.index].name + "(Clone)", Assert.Single(Engine.objects, o => o.tag == "point").name);
		Assert.InRange(spawner.respawn, spawner.minTime, spawner.maxTime - 1);
	}

	[Fact]
	public void game_speed_grows_and_the_speed_pick_up_slows_it() {
		play("game", "wait 10");
		var speed = get<speedUp>("EventSystem");
		// Growth of step/50 per frame adds 640 × 1/3200 = 0.2 over ten seconds.
		Assert.Equal(1.2, speed.speed, 0.001);
		var before = speed.speed;
		var pickUp = drop<speedPoint>();
		host.run("hit Sphere speedPoint(Clone)");
		Assert.DoesNotContain(pickUp, Engine.objects);
		// The pick-up removes a third of the gain above 1, and the hit's frame then adds step/50:
		// 1.2 becomes about 1.2 − 0.0667 + 0.0003 ≈ 1.1336.
		Assert.Equal(before - (before - 1) / 3 + host.step / 50, speed.speed, 0.0001);
	}

	[Fact]
	public void air_jump_pick_up_adds_one() {
		play("game", "wait 0.1");
		drop<jumpPoint>();
		Assert.Contains("Air jump: 1", host.run("hit Sphere jumpPoint(Clone)"));
		Assert.Null(GameObject.Find("jumpPoint(Clone)"));
	}

	[Fact]
	public void night_vision_pick_up_charges_to_at_most_100() {
		play("gameNightMode", "wait 0.1");
		var cycle = get<DayNightCycle>("Directional light");
		drop<NightPoint>();
		host.run("hit Sphere nightPoint(Clone)");
		Assert.Null(GameObject.Find("nightPoint(Clone)"));
		Assert.Equal(10, cycle.nvBattery);
		cycle.nvBattery = 95;
		drop<NightPoint>();
		host.run("hit Sphere nightPoint(Clone)");
		// Each pick-up adds 10, and 95 + 10 is capped at 100.
		Assert.Equal(100, cycle.nvBattery);
	}

	[Fact]
	public void day_and_night_follow_the_phases() {
		var line = play("gameNightMode", "wait 0.1");
		var cycle = get<DayNightCycle>("Directional light");
		var look = get<Renderer>("Player").material;
		Assert.Equal(cycle.normal.color, look.color);
		Assert.Contains("Night vision: 0%", line);
		host.run("wait 60");
		Assert.Equal(Color.Lerp(cycle.DayColor, cycle.sunset, 15 / 35f).g, RenderSettings.ambientLight.g, 0.01);
		host.run("wait 40");
		Assert.Equal(0, cycle.feny.intensity, 0.01);
		Assert.Equal(4, cycle.lamp.intensity, 0.01);
		Assert.Equal(cycle.glow.color.b, look.color.b, 0.01);
		cycle.nvBattery = 5;
		Assert.Contains("Night vision: 3%", host.run("wait 2"));
		Assert.Equal(cycle.nvColor, RenderSettings.ambientLight);
		Assert.Single(Engine.log, "play nv");
		host.run("wait 58");
		Assert.Equal(0.5, cycle.feny.intensity, 0.01);
		Assert.Equal(2, cycle.lamp.intensity, 0.05);
		host.run("wait 200");
		Assert.InRange(cycle.time, 0, 1);
	}

	[Fact]
	public void score_counts_ten_a_second_beside_the_best() {
		PlayerPrefs.SetInt("HighScore", 42);
		// 2 s is 128 frames, shown as 20 beside the stored best.
		Assert.EndsWith("| 20 | Best: 42", play("game", "wait 2"));
	}

	[Fact]
	public void crash_ends_the_game_and_keeps_only_a_better_score() {
		PlayerPrefs.SetInt("HighScore", 0);
		play("game", "wait 5.1");
		var score = get<point>("points").Score;
		host.run("hit Sphere box(Clone)");
		var box = GameObject.Find("box(Clone)");
		Assert.True(((Rigidbody) box.GetComponent(typeof(Rigidbody))).useGravity);
		Assert.False(((Collider) box.GetComponent(typeof(Collider))).isTrigger);
		Assert.Equal(0.5, Time.timeScale);
		Assert.False(get<controll>("Player").alive);
		// With HighScore 0 beforehand, the crash's score is kept as the new best.
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
		Assert.EndsWith($"| Air jump: 0 | Game over | Points: {score} | Again | Exit", host.status());
		// The last four log entries must appear in this order, after everything logged earlier in
		// the test.
		Assert.Equal(new[] { "die", "play crash", "stop Player", "vibrate" }, Engine.log.TakeLast(4));
		PlayerPrefs.SetInt("HighScore", 1000);
		play("game", "wait 5.1", "hit Sphere box(Clone)");
		// The second run scores less than 1000, so the stored best stays.
		Assert.Equal(1000, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void destroyer_removes_only_boxes_and_points() {
		play("game", "wait 5.1");
		drop<jumpPoint>();
		host.run("hit box(Clone) destroyer");
		host.run("hit jumpPoint(Clone) destroyer");
		// Sphere, which has no tag, must survive the destroyer.
		host.run("hit Sphere destroyer");
		Assert.Null(GameObject.Find("box(Clone)"));
		Assert.Null(GameObject.Find("jumpPoint(Clone)"));
		Assert.NotNull(GameObject.Find("Sphere"));
	}

	[Fact]
	public void backgrounds_scroll_by_level_time_and_game_time() {
		// The restart resets level time but not Time.time, so the two backgrounds are checked
		// against different clocks.
		play("game", "wait 1", "click restart", "wait 1");
		Assert.Equal(Time.timeSinceLevelLoad * 0.5f * get<speedUp>("EventSystem").speed2, get<Renderer>("background").material.mainTextureOffset.x);
		Assert.Equal(Time.time * 0.5f, get<Renderer>("background2").material.mainTextureOffset.x);
	}

	[Fact]
	public void seconds_counter_counts_whole_seconds() {
		play("game", "wait 3.5");
		// 3.5 s is 224 frames, and whole seconds give 3.
		Assert.Equal(3, get<Points>("points").points);
		Assert.Equal(GameObject.Find("points"), get<Points>("points").pointText);
	}
}
