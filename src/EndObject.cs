using UnityEngine;
using UnityEngine.SceneManagement;

public class EndObject : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject == playerHelper.player.gameObject)
        {
            SceneManager.LoadScene(menuHelper.endSceneName);
        }
    }
}
