// The example: plays one short session of the game in the engine stand-in, doing the engine's part
// (keys, frames, contacts, UI buttons) and printing what the scripts did, read from the objects.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
Host.Load("Menu");
// The first frame calls Start on every enabled behaviour, so mainMenu has started before its
// button method is called below.
Host.Step();
GameObject.Find("Main Camera").GetComponent<mainMenu>().startNewGame();
// Host builds a pending scene only at the end of a frame, so this step lets the requested load
// take effect before the scene is named and its objects are looked up.
Host.Step();
Say("menu: startNewGame loads " + SceneManager.GetActiveScene().name);

// These lookups work only while GameScene is active; once another scene is built, these references
// point at objects that are no longer in Host's scene.
GameObject player = GameObject.Find("Player");
GameObject tuto = GameObject.Find("Menu_Tuto");
GameObject lift = GameObject.Find("tab1_ascenseur_1");
Rigidbody2D body = player.GetComponent<Rigidbody2D>();
MainPlayer main = player.GetComponent<MainPlayer>();
Host.Press(KeyCode.RightArrow);
// Wait turns seconds into a whole number of frames of Time.fixedDeltaTime, rounded.
Host.Wait(1);
Host.Release(KeyCode.RightArrow);
Say($"walk: RightArrow for 1 s moves the player to {player.transform.position}, velocity {body.velocity}, walking sound {player.GetComponent<deplacement_player>().Marche.isPlaying}");

GameObject cachette = GameObject.Find("Cachette");
// A trigger contact: its Enter arrives in the fixed step of the Tap's first frame, before Update
// runs, so the player is already in the cachette when E is read.
Host.Touch(player, cachette, true);
Host.Tap(KeyCode.E);
Say($"hide: E in the cachette hides the player: isHide {main.isHide}, layer {player.layer}, alpha {player.GetComponent<SpriteRenderer>().color.a}, velocity {body.velocity}");
Host.Tap(KeyCode.E);
Say($"hide: E again shows it: isHide {main.isHide}, layer {player.layer}, alpha {player.GetComponent<SpriteRenderer>().color.a}");
// Exit is delivered during the next frame, which is the first frame of the Tap below.
Host.Untouch(player, cachette);

Host.Tap(KeyCode.A);
Say($"phone: A shows the tutorial: Menu_Tuto shown {tuto.activeSelf}, image {tuto.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite.name}");
Host.Tap(KeyCode.A);
// Read now and again 0.2 s later, so the two values show whether the selected device's alpha
// changes while it blinks.
float alpha = lift.GetComponent<SpriteRenderer>().color.a;
Host.Wait(0.2f);
Say($"phone: A lists the devices: Menu_Tuto shown {tuto.activeSelf}, tab1_ascenseur_1 blinks (alpha {alpha}, then {lift.GetComponent<SpriteRenderer>().color.a})");
Host.Tap(KeyCode.A);
Host.Wait(0.5f);
Say($"phone: A triggers the lift: after 0.5 s its y is {lift.transform.position.y:0.##}, start sound {lift.GetComponent<main_ascenseur>().audioStart.isPlaying}");
Host.Wait(1.2f);
Say($"phone: the lift stops at y {lift.transform.position.y:0.##}, end sound {lift.GetComponent<main_ascenseur>().audioEnd.isPlaying}");

// The player walks right across the first screen's edge, the engine reporting the trigger crossed.
GameObject edge = GameObject.Find("Tableau 0");
GameObject enemy = GameObject.Find("Ennemi");
Host.Press(KeyCode.RightArrow);
// Trigger 0 sits at x 9; touching it from x 8.5 to x 9.5 makes the contact span the crossing, as
// an overlap would.
StepUntil(() => player.transform.position.x > 8.5f);
Host.Touch(player, edge, true);
StepUntil(() => player.transform.position.x > 9.5f);
Host.Untouch(player, edge);
StepUntil(() => player.transform.position.x > 11);
Host.Release(KeyCode.RightArrow);
// One more frame so that the camera's move is in place when it is read.
Host.Step();
Say($"screens: crossing trigger 0 moves the camera to {GameObject.Find("Main Camera").transform.position}, screen {GameObject.Find("Main Camera").GetComponent<main_technologie>().numeroTableau}");

// The enemy patrols, so the wait ends only once it is within 1.5 units in x of the player.
StepUntil(() => enemy.transform.position.x - player.transform.position.x < 1.5f);
// No trigger flag, so both objects get OnCollision messages; the enemy is kinematic and the player
// has its own body, so Host holds neither up.
Host.Touch(enemy, player);
Host.Step(2);
Say($"enemy: the patrolling enemy reaches x {enemy.transform.position.x:0.##} and touches the player: isAlive {main.isAlive}, animation Mort {player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Mort")}, Dying sound {main.Dying.isPlaying}");
Host.Wait(3);
Say($"death: after 3 s the scene is {SceneManager.GetActiveScene().name}, epitaph {GameObject.Find("Epitaphe").GetComponent<UnityEngine.UI.Image>().sprite.name}");

GameObject.Find("Main Camera").GetComponent<camera_mort>().retry();
Host.Wait(1.5f);
Say("death: retry loads " + SceneManager.GetActiveScene().name);

// Found again because retry built a fresh GameScene; the old Player is out of Host's scene, and
// messages sent to it are dropped.
Host.Touch(GameObject.Find("Player"), GameObject.Find("Fin"), true);
Host.Wait(2.1f);
Say("end: touching the end loads " + SceneManager.GetActiveScene().name);
GameObject transition = GameObject.Find("TransitionMort");
Host.Wait(1.5f);
Say($"end: TransitionMort shown {transition.activeSelf} after 1.5 s");
GameObject.Find("Main Camera").GetComponent<cameraEnd>().quitterLeJeu();
// After Quit, Step runs no more frames.
Say($"end: quitterLeJeu ends the run: Quit called {Host.QuitCalled}");

static void Say(string line) => Console.WriteLine(line);

// Capped at 1000 frames, so a condition that is never met ends the loop quietly, and the next line
// prints whatever state was reached.
static void StepUntil(Func<bool> done)
{
    for (int i = 0; i < 1000 && !done(); i++) Host.Step();
}
