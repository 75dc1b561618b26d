/*
 * Each test builds bare game objects through the stub engine, drives the gameplay scripts by
 * sending them the messages the engine would send, then checks fields, transforms, console output
 * and played clips. Sounds() wires a SoundManager for the sound and coin tests. Because
 * Time.deltaTime and ScoreManager.Instance are statics, each test that needs them sets them
 * itself.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests // one class: its tests share the engine's statics
{
	/// <summary>
	/// Each call makes a new GameObject, so components added this way never share an object, and
	/// AddComponent runs Awake before returning.
	/// </summary>
	static T Add<T>(string tag = null) where T : Component, new() => new GameObject("o") { tag = tag }.AddComponent<T>();

	static SoundManager Sounds()
	{
		var s = Add<SoundManager>();
		(s.musicSource, s.soundSource, s.lightningSource) = (Add<AudioSource>(), Add<AudioSource>(), Add<AudioSource>());
		// Each public AudioClip field gets a clip named after the field, so the names of played
		// clips can be compared with the field names.
		foreach (var f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(s, new AudioClip { name = f.Name });
		// DeadHuman is an array, so the loop above skips it, and it is filled here with two of the
		// named clips.
		s.DeadHuman = new[] { s.human, s.zombie };
		return s;
	}

	[Fact]
	public void SoundManagerPlaysEachClipAndTurnsMusicOffAndOn()
	{
		var s = Sounds();
		s.PlayMenuMusic();
		Assert.Same(s.menusMusic, s.musicSource.lastPlayed);
		s.PlayGameMusic();
		Assert.Equal((s.gameMusic, s.gameMusic), (s.musicSource.clip, s.musicSource.lastPlayed));
		// Select is lazy, so each sound plays only as string.Join enumerates heard, in list order,
		// and the name read is always that of the call just made.
		var heard = new Action[] { s.PlayCoinSound, s.PlayButtonSound, s.PlayNextPrevSound, s.PlayGameSound, s.PlayZombieSound, s.PlayDeadZombieSound, s.PlayFuelSound }
			.Select(play => { play(); return s.soundSource.lastPlayed.name; });
		Assert.Equal("coin button nextprev playgame zombie deadzombie fuel", string.Join(" ", heard));
		foreach (var cry in new Action[] { s.PlayDeadHumanSound, s.PlayHumanSound, s.Playdead })
			Assert.Equal(2, Enumerable.Range(0, 99).Select(_ => { cry(); return s.soundSource.lastPlayed; }).Distinct().Count());
		s.OffMusic();
		Assert.Equal((0f, 0f, true), (s.musicSource.volume, s.soundSource.volume, s.lightningSource.mute));
		s.OnMusic();
		Assert.Equal((1f, 1f, false), (s.musicSource.volume, s.soundSource.volume, s.lightningSource.mute));
		s.DeadHuman = new AudioClip[0];
		Assert.Throws<IndexOutOfRangeException>(s.PlayDeadHumanSound);
	}

	[Fact]
	public void CoinIsCollectedByTheCarAlone()
	{
		var s = Sounds();
		// Adding it runs Awake and makes it ScoreManager.Instance, replacing any instance set by
		// an earlier test.
		var score = Add<ScoreManager>();
		var coin = Add<increasescore>().gameObject;
		var log = new System.IO.StringWriter();
		// SetOut redirects the process-wide console, so the debug line written on collection can
		// be read back from log.
		Console.SetOut(log);
		coin.SendMessage("OnTriggerEnter", Add<Collider>("road"));
		Assert.Equal((0, false, null), (score.gamecoins, coin.destroyed, s.soundSource.lastPlayed));
		coin.SendMessage("OnTriggerEnter", Add<Collider>("car"));
		// [^23..] keeps the last 23 characters, exactly the length of the expected line with its
		// newline, so any earlier output is ignored.
		Assert.Equal((1, true, s.coin, "Coin-Detected! Tag=car\n"), (score.gamecoins, coin.destroyed, s.soundSource.lastPlayed, log.ToString()[^23..]));
	}

	[Fact]
	public void CarsArePushedAlongTheirRightAndTurnersTurnAboutY()
	{
		Time.deltaTime = 0.5f;
		var push = Add<addforce>();
		push.rb = Add<Rigidbody>();
		push.transform.Rotate(0f, 90f, 0f);
		push.gameObject.SendMessage("Update");
		push.gameObject.SendMessage("Update");
		// Turned 90 degrees, the stub's right is (0, 0, -1), so the two updates must add up to
		// 1000 along right, 500 each.
		Assert.Equal(-1000f, push.rb.velocity.z);
		foreach (var turner in new MonoBehaviour[] { Add<rotatecars>(), Add<rotateplateform>(), Add<rotatecoins>() })
		{
			turner.gameObject.SendMessage("Update");
			// A fresh turner starts at heading 0, and one update must leave it at exactly 1 degree
			// about Y.
			Assert.Equal(1f, turner.transform.eulerAngles.y);
		}
	}

	[Fact]
	public void PedestriansDrawTheirSpeedAndWalkForward()
	{
		Time.deltaTime = 0.5f;
		var mirrored = 0;
		for (int i = 0; i < 200; i++)
		{
			var walk = Add<speedcontroll>();
			walk.animator = Add<Animator>();
			walk.gameObject.SendMessage("Start");
			walk.gameObject.SendMessage("Update");
			Assert.InRange(walk.animSpeed, 1f, 2.66f);
			// At heading 0 the walk is along z, so an animSpeed of 2 must leave z at 10 after this
			// one half-second update.
			Assert.Equal((walk.animSpeed, walk.animSpeed * 5f), (walk.animator.speed, walk.transform.position.z));
			mirrored += walk.transform.localScale.x < 0 ? 1 : 0;
		}
		// The 60 to 140 band around 100 expects about half to be mirrored; at chance one half the
		// spread is about 7, which leaves a wide margin.
		Assert.InRange(mirrored, 60, 140);
		var human = Add<humananimationcontroll>();
		var anim = human.gameObject.AddComponent<Animator>();
		(human.minspeed, human.maxspeed) = (3f, 4f);
		human.gameObject.SendMessage("Start");
		Assert.InRange(anim.speed, 3f, 4f);
	}

	[Fact]
	public void WallRemovesTheRootOfWhatHitsItButSparesTheGround()
	{
		// Indices 0 to 2 carry the tags road, grass and garuge; index 3 is an untagged parent and
		// index 4 is its untagged child.
		var hits = new[] { "road", "grass", "garuge", null, null }.Select(tag => new GameObject("o") { tag = tag }).ToList();
		hits[4].transform.parent = hits[3].transform;
		// The parent never hits a wall itself: it must be destroyed only as the root of its child,
		// while the child and the three tagged objects survive.
		foreach (var hit in hits.Where(h => h != hits[3]))
			Add<wall>().gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = hit });
		Assert.Equal("FalseFalseFalseTrueFalse", string.Concat(hits.Select(h => h.destroyed)));
	}
}
