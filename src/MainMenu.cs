using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void GameStart() {
        // Shows an ad only when one is ready; the scene change never waits for it.
        if (Advertisement.IsReady("video")) Advertisement.Show("video");
        SceneManager.LoadScene(1);
    }
}
