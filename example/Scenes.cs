// The game's four scenes, built in code: Unity would load them from scene files, which are not part
// of the project. Names, tags, child order and fields are the ones the scripts look up.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Host.Build after the scene list is cleared, and every GameObject
/// constructor adds itself to Host.scene, so whatever a builder makes becomes the loaded scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before Host.Load, which throws InvalidOperationException for a scene name that was
    /// never registered; registering a name again replaces its builder.
    /// </summary>
    public static void Register()
    {
        Host.Register("Menu", () => Make("Main Camera").AddComponent<mainMenu>());
        Host.Register("GameScene", Game);
        Host.Register("Mort", Mort);
        Host.Register("END", End);
    }

    static void Mort()
    {
        camera_mort cam = Make("Main Camera").AddComponent<camera_mort>();
        // Blank sprites that carry only a name, so the program can tell which epitaph was shown by
        // reading the Image's sprite name.
        cam.img1 = new Sprite { name = "epitaphe_1" };
        cam.img2 = new Sprite { name = "epitaphe_2" };
        cam.img3 = new Sprite { name = "epitaphe_3" };
        // The program finds this Image by name to read the chosen epitaph.
        Make("Epitaphe").AddComponent<Image>();
        Make("FadeTransitionScene").AddComponent<Animator>();
    }

    static void End()
    {
        Make("Main Camera").AddComponent<cameraEnd>();
        Make("TransitionMort");
    }

    // Five screens 18 units apart along x (cameras at 0, 18, 36, 54, 72), and a lower screen 5 at
    // (72, -8.1) with the grinder, the captives and the way out.
    static void Game()
    {
        // z -10 keeps the camera in front of the scene; only its x and y change between screens.
        GameObject cam = Make("Main Camera", 0, 0, -10);
        cam.AddComponent<main_script>();
        main_technologie techno = cam.AddComponent<main_technologie>();
        techno.tuto_porte = new Sprite { name = "tuto_porte" };
        techno.tuto_bouton = new Sprite { name = "tuto_bouton" };
        techno.tuto_kill = new Sprite { name = "tuto_kill" };
        techno.bipSwitch = cam.AddComponent<AudioSource>();
        cam.AddComponent<GameManager>();
        Make("Menu_Pause");
        Make("TransitionMort");
        Make("FadeTransitionScene").AddComponent<Animator>();
        GameObject tuto = Make("Menu_Tuto");
        // Child order matters: the parent setter appends each child last, so Fond is child 0 and
        // Image child 1, which the program reads through GetChild(1).
        Make("Fond", parent: tuto);
        Make("Image", parent: tuto).AddComponent<Image>();
        // The ground has no Rigidbody2D, so Host's physics stops any body in collision with it
        // from falling.
        GameObject ground = Make("Sol", 36, -5, tag: "ground");

        GameObject player = Make("Player", 0, -3, tag: "player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CapsuleCollider2D>().size = new Vector2(1, 2.3f);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        MainPlayer main = player.AddComponent<MainPlayer>();
        main.Follow_me = player.AddComponent<AudioSource>();
        main.Disfollow_me = player.AddComponent<AudioSource>();
        main.Salut = player.AddComponent<AudioSource>();
        main.Dying = player.AddComponent<AudioSource>();
        main.Cachette = player.AddComponent<AudioSource>();
        deplacement_player move = player.AddComponent<deplacement_player>();
        move.vitesseDeplacement = 5;
        move.vitesseSprint = 3;
        move.vitesseRamper = 2.5f;
        move.JumpForce = 300;
        move.Marche = player.AddComponent<AudioSource>();
        move.Sprint = player.AddComponent<AudioSource>();
        GameObject feet = Make("Pieds", 0, -1.16f, parent: player);
        feet.AddComponent<BoxCollider2D>();
        feet.AddComponent<ResetIsJumping>();
        Make("Touche E", 0, 1.5f, parent: player).AddComponent<MeshRenderer>().enabled = false;
        Host.Touch(feet, ground);

        // At x 5, within reach of the player's 1 s walk right from x 0 in the program.
        GameObject cachette = Make("Cachette", 5, -3, tag: "cachette");
        cachette.AddComponent<BoxCollider2D>();
        cachette.AddComponent<ZoneCacher>();
        for (int k = 0; k <= 4; k++)
        {
            // Edges sit halfway between camera centres: k 0 to 3 give x 9, 27, 45, 63; the fifth
            // edge is at (72, -4.5), above the lower screen.
            GameObject edge = k < 4 ? Make("Tableau " + k, 9 + 18 * k, 0) : Make("Tableau 4", 72, -4.5f);
            edge.AddComponent<BoxCollider2D>();
            edge.AddComponent<SwitchTableau>().numeroTableau = k;
        }

        GameObject lift = Device("tab1_ascenseur_1", -5, -4, "meca_ascenseur");
        main_ascenseur ascenseur = lift.AddComponent<main_ascenseur>();
        // These fields are not public, so they are set by reflection; if a name changes, GetField
        // gives null and the call throws.
        typeof(main_ascenseur).GetField("positionUpY", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ascenseur, 2);
        typeof(main_ascenseur).GetField("positionDownY", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ascenseur, -4);
        ascenseur.audioStart = lift.AddComponent<AudioSource>();
        ascenseur.audioEnd = lift.AddComponent<AudioSource>();

        GameObject enemy = Make("Ennemi", 22, -3, tag: "enemy");
        // Kinematic: Host applies no gravity or hold to it, so it moves only by the velocity its
        // scripts set.
        enemy.AddComponent<Rigidbody2D>().isKinematic = true;
        enemy.AddComponent<CapsuleCollider2D>();
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<MainEnemy>();
        deplacement_enemy patrol = enemy.AddComponent<deplacement_enemy>();
        // The patrol turns between x 13 and 26, which includes the enemy's start at 22; both
        // points are scene roots.
        patrol.PointA = Make("PointA", 13, -3);
        patrol.PointB = Make("PointB", 26, -3);
        patrol.walk = enemy.AddComponent<AudioSource>();
        // A child at local (-2, 0), so the detection zone sits at world (20, -3).
        GameObject cone = Make("Vision", -2, 0, tag: "EnemyDetection", parent: enemy);
        cone.AddComponent<BoxCollider2D>();
        cone.AddComponent<DetectionEnemy>().alertSpotted = cone.AddComponent<AudioSource>();

        CrateDrop("tab2_lacher_caisse_1", 16);
        GameObject sleeper = Make("Ennemi endormi", 40, -3);
        sleeper.AddComponent<BoxCollider2D>();
        sleeper.AddComponent<Animator>();
        sleeper.AddComponent<enemy_endormi>().spotted = sleeper.AddComponent<AudioSource>();
        Door("tab3_PorteTechno", 42);
        // i 1 to 3 gives holders at x 48, 52 and 56.
        for (int i = 1; i <= 3; i++) CrateDrop("tab4_lacher_caisse_" + i, 44 + 4 * i);
        Door("tab4_PorteTechno", 60);

        GameObject captive = Make("Captif", 0, 0, tag: "alie");
        captive.AddComponent<Rigidbody2D>();
        captive.AddComponent<CapsuleCollider2D>();
        captive.AddComponent<SpriteRenderer>();
        captive.AddComponent<Animator>();
        main_captifs captifs = captive.AddComponent<main_captifs>();
        captifs.Ok_following = captive.AddComponent<AudioSource>();
        captifs.Salut = captive.AddComponent<AudioSource>();
        captive.AddComponent<deplacement_captifs>();
        GameObject area = Make("Zone", parent: captive);
        area.AddComponent<BoxCollider2D>();
        area.AddComponent<captifs_areaCollider>();
        Host.KeepOutOfScene(captive);

        GameObject grinder = Make("Broyeur", 72, -12);
        grinder.AddComponent<BoxCollider2D>();
        grinder.AddComponent<Animator>();
        main_broyeur broyeur = grinder.AddComponent<main_broyeur>();
        broyeur.captifReference = captive;
        broyeur.Mixer = grinder.AddComponent<AudioSource>();
        broyeur.corpMixer = grinder.AddComponent<AudioSource>();
        // Spawn points at world (65, -9) and (79, -9), 7 units either side of the grinder.
        Make("Spawn 1", -7, 3, parent: grinder);
        Make("Spawn 2", 7, 3, parent: grinder);
        Make("Cuve", parent: grinder);
        Make("Eclaboussure", 0, 1, parent: grinder).AddComponent<Animator>();
        // The belts mirror each other about the grinder's x 72, each pair 6 or 4 units out; the
        // left pair gets force 2 and the right pair -2.
        broyeur.tapisHaut1 = Belt("Tapis haut 1", 66, -9, 2);
        broyeur.tapisHaut2 = Belt("Tapis haut 2", 78, -9, -2);
        broyeur.tapisBas1 = Belt("Tapis bas 1", 68, -11, 2);
        broyeur.tapisBas2 = Belt("Tapis bas 2", 76, -11, -2);

        GameObject captiveDoor = Make("Porte captifs", 65, -11);
        captiveDoor.AddComponent<BoxCollider2D>();
        captiveDoor.AddComponent<Animator>();
        captiveDoor.AddComponent<porte_captifs>().captifReference = captive;
        GameObject cage = Make("Cage", 68, -7);
        cage.AddComponent<BoxCollider2D>();
        cage.AddComponent<Animator>();
        cage.AddComponent<main_cage>();
        GameObject button = Make("Bouton sortie", 79, -11);
        button.AddComponent<BoxCollider2D>();
        button.AddComponent<main_buttonExit>().openTrappe = button.AddComponent<AudioSource>();
        Make("Trappe", 80, -6).AddComponent<Animator>();
        // The program touches the Player to this object as a trigger to reach END.
        GameObject end = Make("Fin", 81, -11);
        end.AddComponent<BoxCollider2D>();
        end.AddComponent<theEND>();
    }

    /// <summary>
    /// The tag defaults to Untagged and a null parent gives a scene root; x, y, z are local to the
    /// parent.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        // The parent setter keeps the world position, which is the origin here, so the
        // localPosition set next is the only offset from the parent.
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    // A device of the phone's list: it blinks while selected.
    static GameObject Device(string name, float x, float y, string tag)
    {
        GameObject device = Make(name, x, y, tag: tag);
        device.AddComponent<BoxCollider2D>();
        device.AddComponent<SpriteRenderer>();
        device.AddComponent<clignotemant_mecanism>();
        return device;
    }

    // A crate holder; child 0 is its crate, held kinematic until the holder opens.
    static void CrateDrop(string name, float x)
    {
        GameObject holder = Device(name, x, 3, "meca_kill");
        holder.AddComponent<Animator>();
        holder.AddComponent<meca_lacheCaisse>();
        // Child 0 of its holder at local (0, -1), so world (x, 2); it is kinematic, so no gravity
        // acts on it until isKinematic is cleared.
        GameObject crate = Make("Caisse", 0, -1, tag: "caisse", parent: holder);
        crate.AddComponent<Rigidbody2D>().isKinematic = true;
        crate.AddComponent<BoxCollider2D>();
        crate.AddComponent<Animator>();
        crate.AddComponent<caisse_break>().breakSound = crate.AddComponent<AudioSource>();
    }

    // A door; its wall blinks with it.
    static void Door(string name, float x)
    {
        GameObject door = Device(name, x, -2, "meca_porte");
        door.AddComponent<Animator>();
        door.AddComponent<meca_porte>();
        // Not a child of the door, so the blinker reaches the wall only through murPorteRef.
        GameObject wall = Make("Mur", x + 1, -2);
        wall.AddComponent<SpriteRenderer>();
        door.GetComponent<clignotemant_mecanism>().murPorteRef = wall;
    }

    static GameObject Belt(string name, float x, float y, float force)
    {
        // Belts have no Rigidbody2D, so a body in collision with one does not fall through it.
        GameObject belt = Make(name, x, y, tag: "tapis");
        belt.AddComponent<BoxCollider2D>();
        belt.AddComponent<Animator>();
        belt.AddComponent<main_tapis>().forceTapis = force;
        return belt;
    }
}
