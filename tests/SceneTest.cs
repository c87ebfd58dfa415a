using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes and drives them with the example's own commands.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Scenes.Register();
    }

    /// <summary>Loads a scene and runs the frame in which it starts.</summary>
    protected static void Load(string path)
    {
        SceneManager.LoadScene(path);
        Engine.Frame();
        Engine.Frame();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Play.Run(command);
        }
    }

    protected static string ScenePath => SceneManager.GetActiveScene().path;

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static Vector3 At(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    protected static Vector2 Velocity(string name)
    {
        return Get<Rigidbody2D>(name).velocity;
    }

    /// <summary>The animator on child 0, the body, of the hero or the enemy.</summary>
    protected static Animator Animator(string name)
    {
        return GameObject.Find(name).transform.GetChild(0).GetComponent<Animator>();
    }
}
