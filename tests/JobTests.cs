/*
 * Plays the game through Host commands as a player would, one fact per action, and checks what is
 * active, the shared Constants, the saved PlayerPrefs and Application state after each step. Setup
 * that play alone would take long is done directly. PlayerPrefs.SetInt followed by Host.Start acts
 * as relaunching with saved progress, since Host.Start resets the engine but keeps preference
 * values in memory. Waits are given in seconds and become whole 1/60 s frames, so timing checks
 * bracket the game's own delays, such as crowd applause checked just before and just after two
 * seconds.
 */
using UnityEngine;
using Xunit;

/// <summary>One test for each thing a player does, played as a player plays it.</summary>
public class JobTests : Play
{
    [Fact]
    public void Menu_navigation()
    {
        Do("click btn_Start");
        Assert.True(Shown("env_menu") && !Shown("main_menu"));
        Do("click Env_2");
        Assert.Equal(1, PlayerPrefs.GetInt("Env"));
        Assert.True(Shown("level_menu") && Shown("env2_levels") && !Shown("env1_levels"));
        // Leaving the level list must return to the setting menu, where select_env and Env_1 can
        // be pressed again.
        Do("click btn_back_from_levelsMenu", "click select_env", "click Env_1");
        Assert.Equal(0, PlayerPrefs.GetInt("Env"));
        Assert.True(Shown("level_menu") && Shown("env1_levels") && !Shown("env2_levels"));
        Do("click btn_back_from_levelsMenu");
        Assert.False(Shown("level_menu"));
        Do("click btn_back_from_EnvMenu", "click btn_quit");
        Assert.True(Shown("main_menu") && Shown("quit_menu") && !Shown("env_menu"));
        Do("click btn_back_from_QuitMenu");
        Assert.False(Shown("quit_menu"));
    }

    [Fact]
    public void Quit()
    {
        // Each key command holds Escape for one frame. The waits put 12 and then 18 frames between
        // the three presses.
        Do("key Escape", "wait 0.2", "key Escape");
        Assert.True(Shown("quit_menu"));
        Do("wait 0.3", "key Escape");
        Assert.False(Shown("quit_menu"));
        Do("click btn_quit", "click btn_no");
        Assert.False(Shown("quit_menu"));
        Do("click btn_quit", "click btn_yes");
        Assert.True(Application.quitted);
    }

    [Fact]
    public void Sound()
    {
        Assert.True(PlayerPrefs.HasKey("mute"));
        Do("click SoundOFF");
        Assert.True(Shown("SoundON") && !Shown("SoundOFF"));
        Assert.Equal((0f, 1), (AudioListener.volume, PlayerPrefs.GetInt("mute")));
        // Engine.Reset sets the volume back to 1, so reading 0 after Host.Start shows the saved
        // mute being applied again on start.
        Host.Start();
        Assert.Equal(0f, AudioListener.volume);
        Do("click SoundOFF", "click SoundON");
        Assert.Equal((1f, 0), (AudioListener.volume, PlayerPrefs.GetInt("mute")));
    }

    [Fact]
    public void Level_locks()
    {
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Do("click btn_Start", "click Env_1");
        Assert.True(Pressable("level1"));
        // A locked button prints the refusal instead of loading anything, so the loaded scene
        // stays 1.
        Assert.Contains("level2 can't be pressed", Do("click level2"));
        Assert.Equal(1, Application.loadedLevel);
        PlayerPrefs.SetInt("level", 4);
        Host.Start();
        Do("click btn_Start", "click Env_1");
        Assert.True(Pressable("level4") && !Pressable("level5"));
    }

    [Fact]
    public void Level_select()
    {
        PlayerPrefs.SetInt("level", 10);
        Host.Start();
        Do("click btn_Start", "click Env_1", "click level3");
        Assert.Equal((2, 3, 2000), (Application.loadedLevel, PlayerPrefs.GetInt("Level_no"), Constants.req_points));
        Do("click btn_Home", "click btn_Start", "click Env_2", "click level6");
        Assert.Equal((2, 3), (Application.loadedLevel, PlayerPrefs.GetInt("Level_no")));
    }

    [Fact]
    public void Store_links()
    {
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Do("click RateUS"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Do("click More"));
    }

    [Fact]
    public void Set_up_follows_the_setting_and_level()
    {
        Game(3, 1);
        Assert.True(Shown("Env2") && !Shown("Env1") && Shown("level3") && !Shown("level1"));
        Assert.Equal((2000, 5), (Constants.req_points, Find<LevelControl>("LevelControl").chances));
        // The start point, the peg's lane and the player must all follow the second setting's
        // points.
        Assert.Equal(Find("dummy_pos2").transform.position, Find("orignal_p").transform.position);
        Assert.Equal(Find("dummy_pos2").transform.position.z, Find("gulli").transform.position.z);
        Assert.Equal(Find("player_dummy2").transform.position, Find("player").transform.position);
    }

    [Fact]
    public void A_shot_scores_its_distance()
    {
        Do("click btn_Start", "click Env_1", "click level1", "click btn_tap");
        Assert.True(Shown("Gulli_hitted") && !Shown("btn_tap"));
        Do("click Gulli_hitted", "wait 0.6");
        Assert.Equal(1, Constants.shots);
        // 0.6 s is 36 frames. By then the strike count is near 30, the count at which Host places
        // the obstacles within reach.
        Assert.InRange(Constants.Ktna_zor_ka_mara, 28, 32);
        Assert.Equal("", Find<UnityEngine.UI.Text>("strike_count").text);
        Do("click Gulli_lambi_hit", "wait 1");
        Assert.Equal(Constants.Ktna_zor_ka_mara.ToString(), Find<UnityEngine.UI.Text>("strike_count").text);
        // 4.5 s after the long hit the peg is still in flight, with nothing scored and no tap
        // button.
        Do("wait 3.5");
        Assert.Equal(0, Constants.score_t);
        Assert.False(Shown("btn_tap"));
        Do("wait 3.5");
        var flight = Vector3.Distance(Find("gulli").transform.position, Find("orignal_p").transform.position);
        // The score is the rounded distance from orignal_p times 20, so a flight of 52.4 units
        // scores 52 × 20 = 1040.
        Assert.Equal((int)Mathf.Round(flight) * 20, Constants.score_t);
        Assert.True(Constants.score_t > 0 && Shown("btn_tap"));
    }

    [Fact]
    public void Judging_after_the_last_chance()
    {
        PlayerPrefs.SetInt("level", 4);
        Game(1, 0);
        Shot();
        Shot();
        Assert.False(Shown("level_complete"));
        Shot();
        // The tap after the third shot brings both the ad line and the verdict.
        Assert.Contains("Advertisement", Do("click btn_tap"));
        Assert.True(Shown("level_complete") && !Shown("level_failed"));
        Assert.Equal((4, 2), (PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("Level_no")));

        Game(1, 0);
        Shot(false);
        Shot(false);
        Shot(false);
        Assert.Contains("Advertisement", Do("click btn_tap"));
        Assert.True(Shown("level_failed") && !Shown("level_complete"));
    }

    [Fact]
    public void Pause_freezes_time_until_resume()
    {
        Game(1, 0);
        Do("click btn_tap", "click Gulli_hitted", "wait 0.3");
        Assert.Contains("Advertisement", Do("click btn_pause"));
        var count = Constants.Ktna_zor_ka_mara;
        var at = Find("gulli").transform.position;
        // wait 2 runs 120 frames, and neither the count nor the peg's position may change during
        // them.
        Do("wait 2");
        Assert.True(Shown("Level_paused"));
        Assert.Equal((count, at), (Constants.Ktna_zor_ka_mara, Find("gulli").transform.position));
        Do("click btn_resume", "wait 0.2");
        Assert.False(Shown("Level_paused"));
        Assert.True(Constants.Ktna_zor_ka_mara > count);
    }

    [Fact]
    public void Restart_home_and_next()
    {
        Game(1, 0);
        Shot();
        Do("click btn_pause", "click btn_restart");
        Assert.Equal((2, 0, 0), (Application.loadedLevel, Constants.score_t, Constants.shots));
        Assert.True(Shown("btn_tap") && !Shown("Level_paused"));
        // Set directly instead of playing a round. The following tap and btn_next then load level
        // 2.
        LevelControl.pehli = true;
        Constants.score_t = 1000;
        Do("click btn_tap", "click btn_next");
        Assert.Equal((2, 1500, 0), (Application.loadedLevel, Constants.req_points, Constants.score_t));
        Assert.True(Shown("level2"));
        Do("click btn_pause", "click btn_Home");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("main_menu"));
    }

    [Fact]
    public void Obstacles_push_the_peg_on()
    {
        Game(1, 0);
        Shot();
        // plain is the score of one shot on level 1, which has no obstacle, and levels 2 and 3
        // must beat it.
        var plain = Constants.score_t;
        Game(2, 0);
        Shot();
        Assert.True(Constants.score_t > plain);

        Game(3, 0);
        Do("click btn_tap", "click Gulli_hitted", "wait 0.6", "click Gulli_lambi_hit");
        var count = Constants.Ktna_zor_ka_mara;
        // Allows up to 600 frames for the level 3 obstacle to print its message and add 250 to the
        // count.
        Assert.Contains("Gulli lagi", Do("wait 10"));
        Assert.Equal(count + 250, Constants.Ktna_zor_ka_mara);
        Assert.True(Constants.score_t > plain);
    }

    [Fact]
    public void Animations()
    {
        Game(1, 0);
        var crowd = Find<Animation>("crowd");
        // 114 then 12 frames bracket two seconds, so applause must start between 1.9 and 2.1 s
        // into the waits.
        Do("wait 1.9");
        Assert.False(crowd.IsPlaying("applause"));
        Do("wait 0.2");
        Assert.True(crowd.IsPlaying("applause"));
        Do("wait 2");
        Assert.True(crowd.IsPlaying("idle"));
        // The player's hit flag, set by the Hit button, must clear within 0.4 s, which is 24
        // frames.
        Do("click Hit");
        Assert.True(Find<Animator>("player").GetBool("hit"));
        Do("wait 0.4");
        Assert.False(Find<Animator>("player").GetBool("hit"));
    }
}
