using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each from a freshly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a freshly loaded GameScene, its first frame played.
public abstract class GameTest
{
    protected readonly GameObject player, cam, menuPause, transition, menuTuto, enemy, ground;
    protected readonly MainPlayer main;
    protected readonly Rigidbody2D body;
    protected readonly main_technologie phone;

    static GameTest() => Scenes.Register();

    protected GameTest()
    {
        Host.Load("GameScene");
        player = GameObject.Find("Player");
        cam = GameObject.Find("Main Camera");
        menuPause = GameObject.Find("Menu_Pause");
        transition = GameObject.Find("TransitionMort");
        menuTuto = GameObject.Find("Menu_Tuto");
        enemy = GameObject.Find("Ennemi");
        ground = GameObject.Find("Sol");
        main = player.GetComponent<MainPlayer>();
        body = player.GetComponent<Rigidbody2D>();
        phone = cam.GetComponent<main_technologie>();
        Host.Step();
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static bool InState(GameObject g, string state) => g.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    protected static float Alpha(string name) => Get<SpriteRenderer>(name).color.a;

    // Walks with the arrows until the player's x passes x.
    protected void WalkTo(float x)
    {
        KeyCode key = x > player.transform.position.x ? KeyCode.RightArrow : KeyCode.LeftArrow;
        Host.Press(key);
        for (int i = 0; i < 2000 && (key == KeyCode.RightArrow) == (player.transform.position.x < x); i++) Host.Step();
        Host.Release(key);
        Host.Step(2);
    }

    // Walks across the trigger between screens k and k + 1, in either direction.
    protected void Cross(int k, int direction = 1)
    {
        GameObject edge = GameObject.Find("Tableau " + k);
        WalkTo(edge.transform.position.x - direction * 0.5f);
        Host.Touch(player, edge, true);
        WalkTo(edge.transform.position.x + direction * 0.5f);
        Host.Untouch(player, edge);
        Host.Step();
    }

    // The player comes down into the lower screen at x, level with the grinder.
    protected void StandAt(float x) => player.transform.position = new Vector3(x, -12, 0);

    // Walks into the trigger of a named object and presses E there.
    protected GameObject UseAt(string name)
    {
        GameObject target = GameObject.Find(name);
        StandAt(target.transform.position.x);
        Host.Touch(player, target, true);
        Host.Step();
        Host.Tap(KeyCode.E);
        return target;
    }
}
