using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes on the engine stand-in, as the example host does.
static class Play
{
    public const float Step = 0.05f;

    // Builds the scene; it starts in the next frame, so a test can set its level properties first.
    public static void Load(int buildIndex)
    {
        Scenes.Register();
        SceneManager.LoadScene(buildIndex);
        Host.RunFrame(Step);
    }

    // Starts a level of the game with the properties that the test sets.
    public static GameManager Game(Action<GameProperties> set)
    {
        Load(1);
        set(GameManager.instance.gameProperties);
        Host.RunFrame(Step);
        return GameManager.instance;
    }

    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
        {
            Host.RunFrame(Step);
        }
    }

    public static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.leftButtonDown = true;
        Host.RunFrame(Step);
    }

    // The object under screen point (x, y): in the game, tile (x, y).
    public static T At<T>(float x, float y) where T : class
    {
        RaycastHit hit;
        Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(x, y, 0)), out hit);
        return hit.transform.GetComponent<T>();
    }

    public static Growth Tile(float x, float y)
    {
        return At<Growth>(x, y);
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }
}
