/*
 * Each test loads a scene by its registered index, runs frames with Correr while holding keys,
 * clicks with Clic, and then finds objects by name or type to check the result. Time and held keys
 * are static and carry over between tests, so every test loads its own scene first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Juego;

// one test a job the game offers, on the example's scenes
public class Trabajos
{
    static Trabajos() => RegistrarEscenas();
    static string Escena => SceneManager.GetActiveScene().name;

    [Fact]
    public void LaIntroHabilitaLosBotones()
    {
        SceneManager.LoadScene(0);
        // After 150 frames Play is still disabled. After 175 frames both buttons are found
        // enabled, so the menu holding them has become active.
        Correr(3);
        Assert.False(Buscar<Button>("Play").enabled);
        Correr(0.5f);
        Assert.True(Buscar<Button>("Play").enabled && Buscar<Button>("Tutorial").enabled);
    }

    [Fact]
    public void PlayCargaElSelector()
    {
        SceneManager.LoadScene(0);
        Correr(4);
        Clic("Play");
        Assert.Equal("SelectorNiveles", Escena);
    }

    [Fact]
    public void ElTutorialAvanzaConTeclasYTerminaEnElSelector()
    {
        SceneManager.LoadScene(0);
        Correr(4);
        // Each round, the only active cycler must be the next tutorial copy. A pause of 0.1
        // seconds before holding space makes space a fresh press every time.
        Clic("Tutorial", 0);
        for (int n = 0; n < 4; n++)
        {
            Assert.Equal($"Tutorial{n}(Clone)", Assert.Single(Object.FindObjectsOfType<ImagenesQuePasan>()).name);
            Correr(0.1f);
            Correr(0.1f, "space");
        }
        Assert.Equal("SelectorNiveles", Escena);
    }

    [Fact]
    public void ElegirPasaPorLaPrecargaALaPartida()
    {
        // Index 3 is SelectorNiveles. After 320 frames the preload is still showing, and 10 more
        // frames reach the match.
        SceneManager.LoadScene(3);
        Clic("Nivel1");
        Correr(6.4f);
        Assert.Equal("Precargalvl1", Escena);
        Assert.NotNull(Buscar<ImagenesQuePasan>("Precarga(Clone)"));
        Assert.NotNull(Buscar<Transform>("SonidoNivel1(Clone)"));
        Correr(0.2f);
        Assert.Equal("SampleScene", Escena);
    }

    [Fact]
    public void UnRobotSeMuevePorSusTeclas()
    {
        SceneManager.LoadScene(2);
        // 20 frames at speed 5 carry Robot1 from x=-2 to 0 (5 × 0.4 = 2), while Robot2, driven by
        // the arrow keys, stays at 2.
        Correr(0.4f, "d");
        player1 robot = Buscar<player1>("Robot1");
        Assert.Equal(0, robot.transform.position.x, 3);
        Assert.Equal(2, Buscar<player1>("Robot2").transform.position.x);
        Assert.True(robot.animator.GetBool("Run"));
        Assert.Equal(1, (robot.transform.GetChild(0).rotation * Vector3.forward).x, 3);
        Correr(0.1f);
        Assert.False(robot.animator.GetBool("Run"));
        Correr(0.1f, "space");
        Assert.True(robot.animator.GetBool("Golpe"));
    }

    [Fact]
    public void ElSpawnerPoneUnPoderDeCadaTipoEnCadaPunto()
    {
        SceneManager.LoadScene(2);
        Correr(20.1f);
        // Poder1 and Poder2 are inactive, so the first power-up found is the scene's own Poder3.
        // Skip(1) leaves the eight spawned copies, paired at x=-2 and x=2.
        powerUp[] poderes = Object.FindObjectsOfType<powerUp>().Skip(1).ToArray();
        Assert.Equal(8, poderes.Length);
        for (int i = 0; i < 8; i += 2)
        {
            Assert.Equal((-2f, 3f, 2f), (poderes[i].transform.position.x, poderes[i].transform.position.y, poderes[i + 1].transform.position.x));
            Assert.NotEqual(poderes[i].tipo, poderes[i + 1].tipo);
        }
    }

    [Fact]
    public void UnRobotRecogeUnPoderYUnaPiñaSeLoQuita()
    {
        SceneManager.LoadScene(2);
        // 15 frames up carry Robot1 from y=-3 to -1.5, onto Poder3 at (-2, -1.5), which then
        // follows it.
        Correr(0.3f, "w");
        Seguimiento poder = Buscar<Seguimiento>("Poder3");
        Assert.Equal("Robot1", poder.folow.name);
        Assert.InRange(poder.transform.position.y, -0.2f, 0);
        Correr(0.2f, "up");
        Correr(0.5f, "left");
        Correr(0.1f, "return");
        Assert.Null(poder.folow);
    }

    [Fact]
    public void EntregarUnPoderAplicaSuEfecto()
    {
        // Poder3 has cantidad 5: firerate turns 2 into 0.4, damage turns 2 into 7, and disparar
        // leaves Tanque1 at 20 - 5 = 15.
        foreach (powerUp.Efecto efecto in new[] { powerUp.Efecto.firerate, powerUp.Efecto.damage, powerUp.Efecto.disparar })
        {
            SceneManager.LoadScene(2);
            Buscar<powerUp>("Poder3").tipo = efecto;
            Correr(0.5f, "w");
            Correr(1, "a");
            Disparabala torreta = Buscar<Disparabala>("Torreta1");
            Assert.Null(Buscar<powerUp>("Poder3"));
            Assert.Equal(efecto == powerUp.Efecto.firerate ? 0.4f : 2, torreta.tiempodedisparo);
            Assert.Equal(efecto == powerUp.Efecto.damage ? 7 : 2, torreta.damagePerBullet);
            Assert.Equal(efecto == powerUp.Efecto.disparar ? 15 : 20, Buscar<vidatanke>("Tanque1").vida);
        }
    }

    [Fact]
    public void LasTorretasDisparanHaciaElOtroTanque()
    {
        SceneManager.LoadScene(2);
        // With a 2-second interval there is no bullet after 95 frames, and both turrets have fired
        // by 105.
        Correr(1.9f);
        Assert.Empty(Object.FindObjectsOfType<bala>());
        Correr(0.2f);
        bala[] balas = Object.FindObjectsOfType<bala>();
        Assert.Equal(new[] { 2f, 2f }, balas.Select(b => b.damage));
        Assert.Equal(5, balas[0].GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(-5, balas[1].GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.True(Buscar<Animator>("Tanque1").GetBool("Dispara"));
    }

    [Fact]
    public void UnImpactoBajaLaVidaSueltaTuercasYMueveLaBarra()
    {
        SceneManager.LoadScene(2);
        // Tanque2's 14 is three hits of 2 taken from 20. Its box reaches x=5 and a bullet's
        // half-width is 0.1, so contact starts once a bullet passes x=4.9.
        Correr(8);
        Assert.Equal(14, Buscar<vidatanke>("Tanque2").vida);
        Assert.Equal(-0.9f, Buscar<BarraDeVida>("Barra2").transform.localPosition.x, 3);
        Assert.DoesNotContain(Object.FindObjectsOfType<bala>(), b => b.transform.position.x > 4.9f);
        Correr(1.1f);
        Rigidbody2D[] tuercas = Object.FindObjectsOfType<Rigidbody2D>().Where(r => r.name == "Tuerca(Clone)").ToArray();
        Assert.Equal(2, tuercas.Length);
        Assert.All(tuercas, t => Assert.True(t.velocity == Vector2.zero && t.GetComponent<BoxCollider2D>().enabled && t.GetComponent<SpriteRenderer>().sprite != null));
        Assert.Empty(Object.FindObjectsOfType<DetenerLuegoDeX>());
    }

    [Fact]
    public void AlCaerUnTanqueGanaElOtroJugadorYSiCaenAmbosEsEmpate()
    {
        SceneManager.LoadScene(2);
        // At 2 health a single bullet of 2 destroys Tanque2. With both tanks at 2, the result is
        // Empate.
        Buscar<vidatanke>("Tanque2").vida = 2;
        Correr(4);
        Assert.Null(Buscar<vidatanke>("Tanque2"));
        Assert.NotNull(Buscar<Transform>("GameOver(Clone)"));
        Correr(2);
        Assert.NotNull(Buscar<Transform>("P1Wins(Clone)"));
        Assert.Null(Buscar<Transform>("MusicaLvl1(Clone)"));
        Correr(13.1f);
        Assert.Equal("SelectorNiveles", Escena);

        SceneManager.LoadScene(2);
        Buscar<vidatanke>("Tanque1").vida = Buscar<vidatanke>("Tanque2").vida = 2;
        Correr(6);
        Assert.NotNull(Buscar<Transform>("Empate(Clone)"));
    }
}
