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
        Global.whichMap = -1;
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

    // A new game's first fight, Fighting0_0, with the tutorial closed; each line is done in town first.
    public static void Fight(params string[] town)
    {
        Town();
        Do(town);
        Do("call AdventureToggle OnChangeValue true", "call AdventurePanel OnClickResetAdventure", "call AdventurePanel OnClickMapOne",
            "call AdventurePanel OnClickEasy", "call AdventurePanel OnClickStart");
        Until("Fighting0_0");
        Do("frames 1", "call TeachScript OnClickToCloseTeach");
    }

    // Hits the part's monsters with the sword, one hit a frame, until the part is cleared.
    public static void ClearPart()
    {
        int part = FightGlobel.part;
        GameObject sword = Program.Find("Sword");
        for (int i = 0; i < 500 && FightGlobel.part == part; i++)
        {
            if (FightGlobel.monstersArray.Count > 0) Host.Enter((GameObject)FightGlobel.monstersArray[0], sword);
            Host.RunFrames(1);
        }
        Assert.NotEqual(part, FightGlobel.part);
    }

    public static float HeroX()
    {
        return Program.Find("Player").transform.position.x;
    }

    public static int Count(string name)
    {
        int count = 0;
        foreach (GameObject go in Host.sceneObjects) if (go.name == name && go.activeInHierarchy) count++;
        return count;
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
