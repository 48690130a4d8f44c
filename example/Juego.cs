// The host's part, as Unity would do it: builds the scenes, runs 50 frames a second with the keys and clicks read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Juego
{
    static readonly Dictionary<string, (GameObject objetivo, string metodo)> botones = new();

    public static void Main()
    {
        RegistrarEscenas();
        // MenuPrincipal is registered first, so it is scene 0.
        SceneManager.LoadScene(0);
        Imprimir();
        // Reads commands until standard input ends. Each nonblank line is echoed after "> ". A
        // first word starting with # makes the line a remark, "clic name [n]" clicks a button, and
        // anything else is seconds followed by keys to hold: "1.5 a space" holds a and space for
        // 75 frames. The scene is printed after every command.
        for (string linea; (linea = Console.ReadLine()) != null;)
        {
            string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 0) continue;
            Console.WriteLine("> " + linea);
            if (partes[0].StartsWith("#")) continue;
            // An optional third word is parsed as an int and sent with the click. Seconds are
            // parsed with the invariant culture, so "0.5" reads the same in every locale.
            if (partes[0] == "clic") Clic(partes[1], partes.Length > 2 ? int.Parse(partes[2]) : null);
            else Correr(float.Parse(partes[0], CultureInfo.InvariantCulture), partes[1..]);
            Imprimir();
        }
    }

    public static void Correr(float segundos, params string[] teclas)
    {
        // Hold replaces the whole held set, so keys not named are released, and a key named again
        // in the next command counts as still held, not newly pressed.
        Input.Hold(teclas);
        // The frame count is seconds times 50, rounded to nearest: 0.1 gives 5, 6.4 gives 320, and
        // zero or negative seconds run no frame.
        for (int i = (int)(segundos * 50 + 0.5f); i > 0; i--)
        {
            // stands in for the Golpe clip, which switches elhit on
            foreach (player1 p in Object.FindObjectsOfType<player1>())
                p.elhit.SetActive(Input.GetKey(p.hitButton));
            // Each hit object is switched before the frame runs, so that frame's scripts and
            // contacts already see it.
            Time.RunFrame();
        }
    }

    public static void Clic(string boton, int? numero = null)
    {
        // Buscar sees only active objects, so a button under an inactive parent, a missing one or
        // a disabled one all print "no responde". botones is read only after this check passes.
        if (Buscar<Button>(boton)?.enabled != true)
        {
            Console.WriteLine(boton + ": no responde");
            return;
        }
        (GameObject objetivo, string metodo) = botones[boton];
        // With a number, the one-parameter method of that name is called; otherwise the
        // parameterless one is.
        if (numero == null) objetivo.SendMessage(metodo);
        else objetivo.SendMessage(metodo, numero.Value);
    }

    /// <summary>
    /// Gives the first component of type T on an active object with exactly that name, or null;
    /// copies must be looked up with their "(Clone)" suffix.
    /// </summary>
    public static T Buscar<T>(string nombre) where T : Component =>
        Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == nombre);

    static void Imprimir()
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        // Disabled behaviours are gathered once; each transform's line then lists those on its own
        // object as " apagado:" plus the type name.
        Behaviour[] apagados = Object.FindObjectsOfType<Behaviour>().Where(b => !b.enabled).ToArray();
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
            Console.WriteLine("  " + t.name + " " + t.position + string.Concat(apagados.Where(b => b.gameObject == t.gameObject).Select(b => " apagado:" + b.GetType().Name)));
    }

    /// <summary>
    /// Builds an object placed relative to padre, with a square box of side caja only when caja is
    /// positive.
    /// </summary>
    static GameObject Obj(string nombre, float x = 0, float y = 0, float z = 0, GameObject padre = null, string tag = "Untagged", float caja = 0, bool trigger = false, bool activo = true)
    {
        var o = new GameObject(nombre) { tag = tag };
        // The parent is set before localPosition because the parent setter keeps world position;
        // in this order x, y and z end up as offsets from the parent.
        o.transform.parent = padre?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        o.SetActive(activo);
        if (caja > 0)
        {
            BoxCollider2D b = o.AddComponent<BoxCollider2D>();
            b.size = new Vector2(caja, caja);
            b.isTrigger = trigger;
        }
        return o;
    }

    static Sprite[] Sprites(int cuantos) => Enumerable.Range(0, cuantos).Select(_ => new Sprite()).ToArray();

    static ImagenesQuePasan Imagenes(GameObject o, int cuantas)
    {
        ImagenesQuePasan i = o.AddComponent<ImagenesQuePasan>();
        (i.imagenes, i.tiempoEntreImagenes, i.desfase) = (Sprites(cuantas), 1, 0.5f);
        return i;
    }

    /// <summary>
    /// Registration order fixes the load indices: 0 MenuPrincipal, 1 Precargalvl1, 2 SampleScene, 3
    /// SelectorNiveles. Each builder runs again on every load.
    /// </summary>
    public static void RegistrarEscenas()
    {
        SceneManager.AddScene("MenuPrincipal", () =>
        {
            // MenuConIntro starts inactive, so its Play and Tutorial buttons, which are also
            // created disabled, can't be found or clicked until something activates it.
            GameObject menu = Obj("MenuConIntro", activo: false), jugador = Obj("Jugar"), tutoriales = Obj("Tutoriales");
            menu.AddComponent<ActivarBotones>();
            ImagenesQuePasan intro = Imagenes(Obj("Intro", padre: menu), 3);
            (intro.arrancarSolo, intro.receptor) = (true, menu);
            foreach (var (boton, objetivo, metodo) in new[] { ("Play", jugador, "play"), ("Tutorial", tutoriales, "activarTutorial") })
            {
                Obj(boton, padre: menu).AddComponent<Button>().enabled = false;
                botones[boton] = (objetivo, metodo);
            }
            jugador.AddComponent<jugar>().menuconintro = menu;
            Tutoriales t = tutoriales.AddComponent<Tutoriales>();
            // Four inactive objects, Tutorial0 to Tutorial3, each with two images, fill the
            // tutorial slots; salir points back to the Jugar object.
            GameObject[] tutos = Enumerable.Range(0, 4).Select(n => Imagenes(Obj("Tutorial" + n, activo: false), 2).gameObject).ToArray();
            (t.tutorial0, t.tutorial1, t.tutorial2, t.tutorial3, t.salir) = (tutos[0], tutos[1], tutos[2], tutos[3], jugador);
        });
        SceneManager.AddScene("Precargalvl1", () =>
        {
            GameObject master = Obj("Master");
            ImagenesQuePasan precarga = Imagenes(Obj("Precarga", activo: false), 3);
            precarga.arrancarSolo = precarga.detenerse = true;
            master.AddComponent<MasterPrecargalvl1>().precargalvl1 = precarga.gameObject;
            master.AddComponent<Master1>().sonidonivel1 = Obj("SonidoNivel1", activo: false);
        });
        SceneManager.AddScene("SampleScene", Partida);
        SceneManager.AddScene("SelectorNiveles", () =>
        {
            GameObject selector = Obj("Selector");
            selector.AddComponent<Selectorniveles>();
            Obj("Nivel1", padre: selector).AddComponent<Button>();
            // Nivel1's button keeps the default enabled state, so it can be clicked at once and
            // sends "elegir" to the selector.
            botones["Nivel1"] = (selector, "elegir");
        });
    }

    /// <summary>
    /// Builds the match scene. Inactive templates such as Bala and Tuerca are skipped by
    /// FindObjectsOfType, so only their copies take part.
    /// </summary>
    static void Partida()
    {
        GameObject master = Obj("Master");
        Win win = master.AddComponent<Win>();
        (win.p1wins, win.p2wins, win.empate, win.musicalvl1, win.tiempo) =
            (Obj("P1Wins", activo: false), Obj("P2Wins", activo: false), Obj("Empate", activo: false), Obj("MusicaLvl1", activo: false), 2);
        GameObject balaPrefab = Obj("Bala", tag: "Balas", caja: 0.2f, trigger: true, activo: false);
        balaPrefab.AddComponent<Rigidbody2D>();
        balaPrefab.AddComponent<bala>().velocidad = 5;
        GameObject tuerca = Obj("Tuerca", caja: 0.3f, activo: false), gameover = Obj("GameOver", activo: false);
        tuerca.GetComponent<BoxCollider2D>().enabled = false;
        tuerca.AddComponent<Rigidbody2D>();
        tuerca.AddComponent<SpriteRenderer>();
        DetenerLuegoDeX detener = tuerca.AddComponent<DetenerLuegoDeX>();
        (detener.tiempoMax, detener.sprites) = (1, Sprites(3));
        for (int n = 1; n <= 2; n++)
        {
            // lado is -1 for player 1 and 1 for player 2: Tanque1 stands at x=-6 turned -90
            // degrees, and Tanque2 stands at x=6 turned 90 degrees.
            int lado = n == 1 ? -1 : 1;
            GameObject tanque = Obj("Tanque" + n, 6 * lado, tag: "tanke", caja: 2);
            tanque.AddComponent<Animator>();
            // playerNumber is 3 - n, so Tanque1 gets 2 and Tanque2 gets 1.
            vidatanke vida = tanque.AddComponent<vidatanke>();
            (vida.vida, vida.velocidadMin, vida.velocidadMax, vida.playerNumber, vida.dañoParaTuerca) = (20, 1, 3, 3 - n, 5);
            (vida.Master, vida.tuerca, vida.gameover) = (master, tuerca, gameover);
            Disparabala torreta = Obj("Torreta" + n, y: 1.5f, padre: tanque).AddComponent<Disparabala>();
            (torreta.tiempodedisparo, torreta.damagePerBullet, torreta.bala) = (2, 2, balaPrefab);
            // Turning the tank after its turret is attached still moves the turret, which keeps
            // its local offset (0, 1.5). For Tanque1 the -90 turn puts the turret at world (-4.5,
            // 0), facing +x toward Tanque2.
            tanque.transform.rotation = Quaternion.Euler(0, 0, 90 * lado);
            Obj("Barra" + n, padre: Obj("Vida" + n, 6 * lado, -2.5f)).AddComponent<BarraDeVida>().tanque = tanque;

            GameObject robot = Obj("Robot" + n, 2 * lado, -3, caja: 1);
            robot.AddComponent<Rigidbody2D>();
            // Robot 1 uses w, s, a, d and space; robot 2 uses the arrow keys and return.
            player1 p = robot.AddComponent<player1>();
            (p.speed, p.animator) = (5, robot.AddComponent<Animator>());
            (p.up, p.down, p.left, p.right, p.hitButton) = n == 1 ? ("w", "s", "a", "d", "space") : ("up", "down", "left", "right", "return");
            GameObject cabeza = Obj("TorretaRobot" + n, padre: robot);
            // Turning the head -90 degrees about x points its local forward to world +y, so Golpe
            // at local z 1.2 starts 1.2 above the robot.
            cabeza.transform.localRotation = Quaternion.Euler(-90, 0, 0);
            p.elhit = Obj("Golpe" + n, z: 1.2f, padre: cabeza, tag: "piña", caja: 0.6f, trigger: true, activo: false);
        }
        var poderes = new List<GameObject>();
        // All three power-ups sit at (-2, -1.5). Only the third, Poder3 (disparar, 5), starts
        // active, because poderes.Count is 2 only on the third pass.
        foreach (var (tipo, cantidad) in new[] { (powerUp.Efecto.damage, 3f), (powerUp.Efecto.firerate, 2f), (powerUp.Efecto.disparar, 5f) })
        {
            GameObject o = Obj("Poder" + (poderes.Count + 1), -2, -1.5f, tag: "objeto", caja: 0.6f, trigger: true, activo: poderes.Count == 2);
            powerUp poder = o.AddComponent<powerUp>();
            (poder.tipo, poder.cantidad, poder.bala) = (tipo, cantidad, balaPrefab);
            o.AddComponent<Seguimiento>().escala = 0.3f;
            poderes.Add(o);
        }
        // The spawner gets the inactive Poder1 and Poder2 as templates, with respawn points at
        // (-2, 3) and (2, 3).
        spawnergeneral spawner = Obj("Spawner").AddComponent<spawnergeneral>();
        (spawner.power1, spawner.power2, spawner.respawn1, spawner.respawn2) = (poderes[0], poderes[1], Obj("Respawn1", -2, 3), Obj("Respawn2", 2, 3));
    }
}
