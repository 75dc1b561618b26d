using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests that share the engine's statics (Instance, Time.deltaTime) run one at a time.
public class JobTests
{
    private static SoundManager Sounds()
    {
        var sounds = new GameObject("sounds").AddComponent<SoundManager>();
        sounds.musicSource = new GameObject("music").AddComponent<AudioSource>();
        sounds.soundSource = new GameObject("sound").AddComponent<AudioSource>();
        sounds.lightningSource = new GameObject("lightning").AddComponent<AudioSource>();
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(sounds, new AudioClip { name = field.Name });
        sounds.DeadHuman = new[] { new AudioClip { name = "cry1" }, new AudioClip { name = "cry2" } };
        return sounds;
    }

    [Fact]
    public void MusicPlaysItsClipFromTheStart()
    {
        var sounds = Sounds();
        sounds.PlayMenuMusic();
        Assert.Same(sounds.menusMusic, sounds.musicSource.clip);
        Assert.Same(sounds.menusMusic, sounds.musicSource.lastPlayed);
        sounds.PlayGameMusic();
        Assert.Same(sounds.gameMusic, sounds.musicSource.lastPlayed);
    }

    [Fact]
    public void EachEffectPlaysItsClipOnceThroughSoundSource()
    {
        var s = Sounds();
        var effects = new (Action, AudioClip)[] { (s.PlayCoinSound, s.coin), (s.PlayButtonSound, s.button), (s.PlayNextPrevSound, s.nextprev),
            (s.PlayGameSound, s.playgame), (s.PlayZombieSound, s.zombie), (s.PlayDeadZombieSound, s.deadzombie), (s.PlayFuelSound, s.fuel) };
        foreach (var (play, clip) in effects)
        {
            play();
            Assert.Same(clip, s.soundSource.lastPlayed);
        }
        Assert.Null(s.soundSource.clip);
    }

    [Fact]
    public void DeadHumanCriesPickEveryEntryAndAnEmptyArrayThrows()
    {
        var s = Sounds();
        foreach (Action cry in new Action[] { s.PlayDeadHumanSound, s.PlayHumanSound, s.Playdead })
        {
            var heard = Enumerable.Range(0, 100).Select(_ => { cry(); return s.soundSource.lastPlayed; }).Distinct();
            Assert.Equal(s.DeadHuman.ToHashSet(), heard.ToHashSet());
        }
        s.DeadHuman = new AudioClip[0];
        Assert.Throws<IndexOutOfRangeException>(s.PlayDeadHumanSound);
    }

    [Fact]
    public void MusicOffSilencesAndOnRestores()
    {
        var s = Sounds();
        s.OffMusic();
        Assert.Equal((0f, 0f, true), (s.musicSource.volume, s.soundSource.volume, s.lightningSource.mute));
        s.OnMusic();
        Assert.Equal((1f, 1f, false), (s.musicSource.volume, s.soundSource.volume, s.lightningSource.mute));
    }

    [Fact]
    public void CoinIsCollectedByTheCarAlone()
    {
        var sounds = Sounds();
        new GameObject("score").AddComponent<ScoreManager>();
        var coin = new GameObject("coin");
        coin.AddComponent<increasescore>();
        var log = new StringWriter();
        Console.SetOut(log);

        coin.SendMessage("OnTriggerEnter", new GameObject("road") { tag = "road" }.AddComponent<Collider>());
        Assert.Equal((0, false, null), (ScoreManager.Instance.gamecoins, coin.destroyed, sounds.soundSource.lastPlayed));

        coin.SendMessage("OnTriggerEnter", new GameObject("car") { tag = "car" }.AddComponent<Collider>());
        Assert.Equal((1, true, sounds.coin), (ScoreManager.Instance.gamecoins, coin.destroyed, sounds.soundSource.lastPlayed));
        Assert.Contains("Coin-Detected! Tag=car", log.ToString());
    }

    [Fact]
    public void CarIsPushedAlongItsRightEveryFrame()
    {
        var car = new GameObject("car");
        car.AddComponent<addforce>().rb = car.AddComponent<Rigidbody>();
        car.transform.Rotate(0f, 90f, 0f);
        Time.deltaTime = 0.5f;
        car.SendMessage("Update");
        car.SendMessage("Update");
        var velocity = car.GetComponent<Rigidbody>().velocity;
        Assert.Equal(0f, velocity.x, 3);
        Assert.Equal(-1000f, velocity.z, 3);
    }

    private static GameObject Turner<T>() where T : MonoBehaviour, new()
    {
        var turner = new GameObject(typeof(T).Name);
        turner.AddComponent<T>();
        return turner;
    }

    [Fact]
    public void CarsPlatformsAndCoinsTurnAboutY()
    {
        Time.deltaTime = 0.5f;
        foreach (var turner in new[] { Turner<rotatecars>(), Turner<rotateplateform>(), Turner<rotatecoins>() })
        {
            turner.SendMessage("Update");
            Assert.Equal(new Vector3(0f, 1f, 0f), turner.transform.eulerAngles);
        }
    }

    [Fact]
    public void PedestrianDrawsItsSpeedAndWalksForward()
    {
        Time.deltaTime = 0.5f;
        var walkers = Enumerable.Range(0, 200).Select(_ =>
        {
            var pedestrian = new GameObject("pedestrian");
            var walk = pedestrian.AddComponent<speedcontroll>();
            walk.animator = pedestrian.AddComponent<Animator>();
            pedestrian.SendMessage("Start");
            pedestrian.SendMessage("Update");
            return walk;
        }).ToList();
        foreach (var walk in walkers)
        {
            Assert.InRange(walk.animSpeed, 1f, 2.66f);
            Assert.Equal((walk.animSpeed * 10f, walk.animSpeed), (walk.movingSpeed, walk.animator.speed));
            Assert.Equal(walk.movingSpeed * 0.5f, walk.transform.position.z, 3);
        }
        Assert.InRange(walkers.Count(w => w.transform.localScale.x == -1f), 60, 140);
    }

    [Fact]
    public void HumanAnimationDrawsItsOwnSpeed()
    {
        var human = new GameObject("human");
        var anim = human.AddComponent<Animator>();
        var control = human.AddComponent<humananimationcontroll>();
        control.minspeed = 3f;
        control.maxspeed = 4f;
        human.SendMessage("Start");
        Assert.InRange(anim.speed, 3f, 4f);
    }

    [Fact]
    public void WallRemovesTheRootOfWhatHitsItButSparesTheGround()
    {
        var wall = new GameObject("wall");
        wall.AddComponent<wall>();
        foreach (var tag in new[] { "road", "grass", "garuge" })
        {
            var ground = new GameObject(tag) { tag = tag };
            wall.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
            Assert.False(ground.destroyed);
        }
        var car = new GameObject("car");
        var wheel = new GameObject("wheel");
        wheel.transform.parent = car.transform;
        wall.SendMessage("OnCollisionEnter", new Collision { gameObject = wheel });
        Assert.True(car.destroyed);
    }
}
