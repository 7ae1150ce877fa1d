using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program anew from empty prefs and statics and plays it through Host's commands.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Constants.Current_score = Constants.score_t = Constants.Ktna_zor_ka_mara = Constants.shots = Constants.level_no = 0;
        Constants.Score_start = LevelControl.pehli = false;
        Constants.req_points = 1500;
        Host.Start();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Do(params string[] commands)
    {
        var from = output.ToString().Length;
        Array.ForEach(commands, Host.Command);
        return output.ToString().Substring(from);
    }

    protected void Game(int levelNo, int env)
    {
        PlayerPrefs.SetInt("Level_no", levelNo);
        PlayerPrefs.SetInt("Env", env);
        SceneManager.LoadScene(2);
        Do("wait 0.05");
    }

    /// <summary>One shot, struck at a count near 30 or not struck, waited out until the tap button is back.</summary>
    protected void Shot(bool strike = true)
    {
        Do("click btn_tap", "click Gulli_hitted", "wait 0.6");
        if (strike)
        {
            Do("click Gulli_lambi_hit");
        }
        Do("wait 10");
    }

    protected static GameObject Find(string name) => Engine.objects.Last(o => o.name == name);
    protected static T Find<T>(string name) => Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Engine.objects.Any(o => o.name == name && o.activeInHierarchy);
    protected static bool Pressable(string name) => Shown(name) && Find<Button>(name).interactable;
}
