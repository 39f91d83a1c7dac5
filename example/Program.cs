using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays one session as Unity would: dotnet run --project example -- [mission, 1 to 12]
// Home, Play, LevelSelection, the mission (GameHelp the first time), GamePlay, LevelEnd, Home.
int mission = args.Length > 0 ? int.Parse(args[0]) : 1;
bool played = false;
SceneManager.LoadScene("Home");
while (true)
{
    string scene = SceneManager.GetActiveScene().name;
    Console.WriteLine("=== Scene: " + scene);
    switch (scene)
    {
        case "Home":
            var home = Scenes.Home();
            Scenes.Begin();
            Console.WriteLine("Cash: " + home.cash.Cash_Text.text);
            if (played) return;
            home.menu.PlayButton_OnClickListener();
            break;
        case "LevelSelection":
            var selection = Scenes.LevelSelection();
            Scenes.Begin();
            selection.myBtnUpFunctions(mission);
            if (SceneManager.GetActiveScene().name == scene)
            {
                Console.WriteLine("Mission " + mission + " is locked: win mission " + (mission - 1) + " first.");
                return;
            }
            break;
        case "GameHelp":
            Console.WriteLine("(the help screen, shown once)");
            SceneManager.LoadScene("GamePlay");
            break;
        case "GamePlay":
            var game = Scenes.GamePlay();
            Scenes.Begin();
            Console.WriteLine("Mission " + PlayerPrefs.GetInt("Level") + ": " + game.lm.objectDialogue.transform.GetChild(0).GetChild(1).GetComponent<Text>().text);
            for (int i = 0; i < 30 && SceneManager.GetActiveScene().name == scene; i++) Scenes.Frame(0.1f);
            Console.WriteLine("Timer: " + game.timer.GetComponent<Text>().text);
            var vehicle = game.lm.vehicles.First(v => v.activeInHierarchy);
            Console.WriteLine(vehicle.name + " reaches the finish");
            game.finish.gameObject.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
            played = true;
            break;
        case "LevelEnd":
            var end = Scenes.LevelEnd();
            Scenes.Begin();
            if (end.RateDialog.activeInHierarchy)
            {
                Console.WriteLine("Rate dialog shown: No");
                end.RateDialogNoButton_NoButton_OnClickListener();
            }
            var shown = new[] { end.CompleteText, end.overText, end.TimesUptext, end.NextButton };
            Console.WriteLine("Shown: " + string.Join(", ", shown.Where(o => o.activeInHierarchy).Select(o => o.name)));
            end.homeButton_OnClickListener();
            break;
        default:
            return;
    }
}
