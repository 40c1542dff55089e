using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state (Global, FightGlobel, PlayerPrefs, the loaded scene): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as a user does, through the example's scenes and commands.
static class Game
{
    public static string folder;

    public static void Title()
    {
        Scenes.Register();
        folder = Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = folder;
        Time.timeScale = 1;
        Host.quit = false;
        Global.witchMap = -1;
        Global.difficult = -1;
        Host.LoadScene("title");
    }

    public static void Town()
    {
        Title();
        Do("call S_UIControllers ClickContinueButton", "call S_UIControllers ClickToSelectPlayerOne");
        Until("GameScene");
    }

    // Runs frames until the scene is loaded, and no further.
    public static void Until(string scene)
    {
        for (int i = 0; i < 400 && Host.sceneName != scene; i++) Host.RunFrames(1);
        Assert.Equal(scene, Host.sceneName);
    }

    public static string Save()
    {
        return File.ReadAllText(Path.Combine(folder, "PlayerData1.txt"));
    }

    public static string Do(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines) Program.Execute(line, output);
        return output.ToString();
    }

    public static T Get<T>(string name)
    {
        return Program.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Get<UnityEngine.UI.Text>(name).text;
    }
}
