/*
 * Runs the match screen: a 120-second countdown, team counts refreshed from Config.countHumans
 * every frame, and a pause menu. At zero it shows a "video" ad if one is ready and loads scene
 * index 2.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public Text[] countHumansText;
    public GameObject inGameMenu;
    private float timer;
    private float timerStart = 120f;
    public Text timerText;
    void Start()
    {
        timer = timerStart;
        UpdateCountHumans();
    }

    void Update()
    {
        timer -= Time.deltaTime;
        // The cast truncates, so 119.7 displays as 119.
        timerText.text = ((int)timer).ToString();
        if (timer <= 0)
        {
            if (Advertisement.IsReady("video")) Advertisement.Show("video");
            SceneManager.LoadScene(2);
        }
        UpdateCountHumans();
    }

    //открыть меню
    public void OpenMenu()
    {
        inGameMenu.SetActive(true);
        // A time scale of 0 makes Time.deltaTime zero, which also freezes the countdown while the
        // menu is open.
        Time.timeScale = 0;
    }

    //Закрыть меню
    public void CloseMenu()
    {
        inGameMenu.SetActive(false);
        Time.timeScale = 1;
    }

    //обновить кол-во людей в игре
    public void UpdateCountHumans()
    {
        for (int i = 0; i < countHumansText.Length; i++)
        {
            // Label i shows team i + 1 and skips slot 0, so countHumans must be longer than the
            // label array.
            countHumansText[i].text = Config.countHumans[i + 1].ToString();
        }
    }
}
