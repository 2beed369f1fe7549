using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Records : MonoBehaviour
{
    public Text playerScore;
    public Text[] recordsTexts;

    // Start is called before the first frame update
    void Start()
    {
        RecordsWright();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //запись рекордов
    public void RecordsWright() {
        for (int i = 0; i < recordsTexts.Length; i++)
        {
            // Text i shows group i+1 from the round that just ended, skipping neutral group 0.
            recordsTexts[i].text = Config.countHumans[i + 1].ToString();
        }
        // Group 1 is taken as the player's score.
        playerScore.text = Config.countHumans[1].ToString();
    }

    public void GameStart() {
        if (Advertisement.IsReady("video")) Advertisement.Show("video");
        SceneManager.LoadScene(1);
    }
}
