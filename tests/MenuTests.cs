/*
 * Plays the Menu, Mort and END scenes and the pause key; scene changes are read through the active
 * scene's name, and quit buttons through Host.QuitCalled, which Application.Quit sets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuStartsANewGameOrQuits()
    {
        Host.Load("Menu");
        Host.Step();
        Get<mainMenu>("Main Camera").startNewGame();
        // LoadScene only records the name, so the new scene is active once this frame has ended.
        Host.Step();
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);

        Host.Load("Menu");
        Get<mainMenu>("Main Camera").quitGame();
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void DeathScreenShowsAnEpitaphAndRetriesAfterTheFade()
    {
        Host.Load("Mort");
        GameObject fade = GameObject.Find("FadeTransitionScene");
        Host.Step();
        Assert.Matches("^epitaphe_[123]$", Get<UnityEngine.UI.Image>("Epitaphe").sprite.name);

        Get<camera_mort>("Main Camera").retry();
        // The retry fade sets end by 1.4 s while Mort is still active; GameScene loads within the
        // next 0.2 s.
        Host.Wait(1.4f);
        Assert.True(fade.GetComponent<Animator>().GetBool("end"));
        Assert.Equal("Mort", SceneManager.GetActiveScene().name);
        Host.Wait(0.2f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);

        Host.Load("Mort");
        Get<camera_mort>("Main Camera").quitGame();
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void TheEndFadesThenLoadsEndWhichHidesTheTransitionAndQuits()
    {
        Animator fade = Get<Animator>("FadeTransitionScene");
        Host.Touch(player, GameObject.Find("Fin"), true);
        Host.Step();
        // After touching Fin the fade's end flag turns on between 0.45 and 0.55 s, END loads 1.4
        // to 1.5 s later, and END hides TransitionMort between 1.45 and 1.55 s after loading.
        Host.Wait(0.45f);
        Assert.False(fade.GetBool("end"));
        Host.Wait(0.1f);
        Assert.True(fade.GetBool("end"));
        Host.Wait(1.4f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Host.Wait(0.1f);
        Assert.Equal("END", SceneManager.GetActiveScene().name);

        GameObject panel = GameObject.Find("TransitionMort");
        Host.Wait(1.45f);
        Assert.True(panel.activeSelf);
        Host.Wait(0.1f);
        Assert.False(panel.activeSelf);
        Get<cameraEnd>("Main Camera").quitterLeJeu();
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void EscapePausesAndResumesButOnlyClosesAnOpenPhone()
    {
        // Escape sets timeScale to 0, making Time.deltaTime 0, and swaps the transition panel for
        // the pause menu; a second Escape undoes both.
        Host.Tap(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.True(menuPause.activeSelf);
        Assert.False(transition.activeSelf);

        Host.Tap(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Assert.False(menuPause.activeSelf);
        Assert.True(transition.activeSelf);

        Host.Tap(KeyCode.A);
        Assert.True(phone.inTechno);
        // With the phone open, Escape only closes it and its tutorial; timeScale stays 1 and no
        // pause menu shows.
        Host.Tap(KeyCode.Escape);
        Assert.False(phone.inTechno);
        Assert.False(menuTuto.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(menuPause.activeSelf);

        Get<main_script>("Main Camera").quitGame();
        Assert.True(Host.QuitCalled);
    }
}
