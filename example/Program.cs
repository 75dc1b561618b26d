// Does the engine's part on a small scene: wakes, starts, updates, sends messages, presses buttons.
using UnityEngine;

// Builds the scene by hand: a SoundManager given three sources and its clips, a score keeper, and
// car, coin, pedestrian, platform and wall objects, each holding the scripts it needs. Start then
// runs once on each scene object, followed by three half-second Updates, and the positions,
// headings, scale, car velocity and pedestrian speed are logged. Next the coin is fed a road
// collider and then a car collider, and the wall a road and then the pedestrian's arm, with the
// score and the destroyed marks logged. Last come the sound calls, with one button press while
// music is off and one after it is back on.
T Add<T>(string name, string tag = null) where T : Component, new() => new GameObject(name) { tag = tag }.AddComponent<T>();
AudioClip Clip(string name) => new AudioClip { name = name };

var s = Add<SoundManager>("sounds");
(s.musicSource, s.soundSource, s.lightningSource) = (Add<AudioSource>("music"), Add<AudioSource>("sound"), Add<AudioSource>("lightning"));
(s.menusMusic, s.gameMusic, s.coin, s.button, s.DeadHuman) = (Clip("menus"), Clip("game"), Clip("coin"), Clip("button"), new[] { Clip("cry1"), Clip("cry2") });
// Adding it runs Awake, which makes it ScoreManager.Instance before any coin is touched.
var score = Add<ScoreManager>("score");
// The car's Collider carries the car tag, so the same component can later be handed to the coin as
// a colliding car.
var car = Add<Collider>("car", "car").gameObject;
// addforce's rb is assigned directly, from the Rigidbody added to the same object.
car.AddComponent<addforce>().rb = car.AddComponent<Rigidbody>();
car.AddComponent<rotatecars>();
var coin = Add<increasescore>("coin").gameObject;
coin.AddComponent<rotatecoins>();
var walk = Add<speedcontroll>("pedestrian");
walk.animator = walk.gameObject.AddComponent<Animator>();
walk.gameObject.AddComponent<humananimationcontroll>();
var arm = new GameObject("arm");
// The arm is a child of the pedestrian, so its root is the pedestrian's transform; the wall is
// expected to remove that root when the arm hits.
arm.transform.parent = walk.transform;
var road = Add<Collider>("road", "road").gameObject;
var wall = Add<wall>("wall").gameObject;

var scene = new[] { s.gameObject, car, Add<rotateplateform>("platform").gameObject, coin, walk.gameObject, wall };
// AddComponent has already run each Awake. The score and road objects are left out of the scene
// because they have no Start or Update to run.
foreach (var o in scene) o.SendMessage("Start");
// Fixed half-second frames make the three updates span 1.5 s of game time, independent of any real
// clock.
Time.deltaTime = 0.5f;
for (int frame = 0; frame < 3; frame++)
	foreach (var o in scene) o.SendMessage("Update");
foreach (var o in scene) Debug.Log($"{o.name} at {o.transform.position}, heading {o.transform.eulerAngles.y}, scale x {o.transform.localScale.x}");
Debug.Log($"car velocity {car.GetComponent<Rigidbody>().velocity}; pedestrian animSpeed {walk.animSpeed:0.00}, then animator speed {walk.animator.speed:0.00}");

// A road collider must leave the score unchanged; the car collider below must add one coin and
// mark the coin destroyed.
coin.SendMessage("OnTriggerEnter", road.GetComponent<Collider>());
Debug.Log($"coins after the road {score.gamecoins}");
coin.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
// SendMessage passes the Collision as the single argument; the road is expected to survive and the
// arm to take its root, the pedestrian, with it.
wall.SendMessage("OnCollisionEnter", new Collision { gameObject = road });
wall.SendMessage("OnCollisionEnter", new Collision { gameObject = arm });
Debug.Log($"coins {score.gamecoins}, coin gone {coin.destroyed}; wall destroyed road {road.destroyed}, pedestrian {walk.gameObject.destroyed}");

s.PlayMenuMusic();
s.PlayGameMusic();
s.PlayButtonSound();
s.PlayDeadHumanSound();
s.OffMusic();
Debug.Log($"lightning muted {s.lightningSource.mute}");
// Played after OffMusic, so its log line should show volume 0; the press after OnMusic should show
// 1 again.
s.PlayButtonSound();
s.OnMusic();
s.PlayButtonSound();
