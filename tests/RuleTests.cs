/*
 * Tests that load the game scene at a chosen level and setting, force shared statics or prefs into
 * one case, then assert on thrusts, targets, prefs, panels or score.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Play
{
    /// <summary>
    /// Each row gives a count and the expected up and forward thrusts; 41 and 44 give different
    /// pairs, so a band bound lies between them.
    /// </summary>
    [Theory]
    [InlineData(20, 10, 5)]
    [InlineData(41, 500, 400)]
    [InlineData(44, 300, 400)]
    [InlineData(49, 40, 30)]
    public void The_strike_count_picks_the_first_band_that_holds_it(int count, float up, float forward)
    {
        Game(1, 0);
        Do("click btn_tap", "click Gulli_hitted", "wait 0.2");
        var peg = Find<gulli>("gulli");
        peg.timer = false;
        // The count is written directly after the short 0.2 s wait, replacing whatever that wait
        // built up.
        Constants.Ktna_zor_ka_mara = count;
        Do("click Gulli_lambi_hit");
        Assert.Equal((up, forward), (peg.thrust2, peg.thrust3));
    }

    [Theory]
    [InlineData(1, 0, 1000, 3)]
    [InlineData(2, 0, 1500, 3)]
    [InlineData(3, 0, 2000, 5)]
    [InlineData(4, 1, 3000, 5)]
    [InlineData(5, 0, 3500, 5)]
    [InlineData(5, 2, 6000, 5)]
    [InlineData(6, 0, 0, 0)]
    public void Each_level_has_its_target_and_chances(int levelNo, int env, int target, int chances)
    {
        Game(levelNo, env);
        Assert.Equal((target, chances), (Constants.req_points, Find<LevelControl>("LevelControl").chances));
        // Only the row with zero chances expects LevelControl.pehli set.
        Assert.Equal(chances == 0, LevelControl.pehli);
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(0, 1)]
    public void A_win_on_level_5_switches_the_setting_and_restarts_at_level_1(int env, int next)
    {
        Game(5, env);
        LevelControl.pehli = true;
        // A score equal to the target counts as a win; the loss test sits one point below it.
        Constants.score_t = Constants.req_points;
        Do("click btn_tap");
        Assert.True(Shown("level_complete"));
        // Env 0 moves to 1 and env 1 to 2, while Level_no returns to 1.
        Assert.Equal((next, 1, 6), (PlayerPrefs.GetInt("Env"), PlayerPrefs.GetInt("Level_no"), PlayerPrefs.GetInt("level")));
    }

    [Fact]
    public void A_loss_changes_no_pref()
    {
        Game(4, 1);
        LevelControl.pehli = true;
        Constants.score_t = Constants.req_points - 1;
        Do("click btn_tap");
        Assert.True(Shown("level_failed"));
        // Env and Level_no stay as Game wrote them.
        Assert.Equal((1, 4, 1), (PlayerPrefs.GetInt("Env"), PlayerPrefs.GetInt("Level_no"), PlayerPrefs.GetInt("level")));
    }

    [Fact]
    public void A_landing_scores_once_however_the_peg_bounces()
    {
        Game(1, 0);
        Do("click btn_tap", "click Gulli_hitted", "wait 0.6", "click Gulli_lambi_hit");
        Assert.Contains("Zameen", Do("wait 5"));
        var bounce = new Collision { gameObject = Find("Terrain"), collider = Find<Collider>("Terrain") };
        // A second Terrain collision sent by hand after the landing must still leave score_t equal
        // to Current_score.
        Find("gulli").SendMessage("OnCollisionEnter", bounce);
        Do("wait 3");
        Assert.Equal(Constants.Current_score, Constants.score_t);
    }

    [Fact]
    public void Distance_rounds_first_then_scales_by_20()
    {
        Game(1, 0);
        Find("gulli").transform.position = new Vector3(-7.6f, 0.2f, 0);
        Do("wait 0.05");
        // The expected 160 is 20 times a rounded distance of 8.
        Assert.Equal(160, Constants.Current_score);
    }
}
