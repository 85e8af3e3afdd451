/*
 * Wires the start screen. Play loads the Select scene and informs the ad controller. More-games
 * opens a store search, and the policy button opens a web page. License asks popupInitText for its
 * license popup. Russian system language switches two labels to Russian text, and Escape quits the
 * app.
 */
using System.Timers;
using DG.Tweening;
using GlobalStatsLib;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartUI : MonoBehaviour
{
    public Button playButton;
    public Button moreGamesButton;
    public Button policyButton;
    public Button LicenseButton;
    public Text PoliceText;

    // Use this for initialization
    private void Start()
    {
        playButton.onClick.AddListener(() =>
        {
            SoundController.Instance.Play("click", false);
            SceneManager.LoadScene("Select");
            AdmobController.Instance.SceneLoading();
        });

        // ThrottleFirst drops further clicks for the first clip's length plus one second, and
        // Delay opens the store only after the click sound's length; a 0.5 s clip ignores repeats
        // for 1.5 s and opens after 0.5 s.
        moreGamesButton.OnClickAsObservable()
            .ThrottleFirst(
                System.TimeSpan.FromSeconds(SoundController.Instance.clip[0].length)
                    .Add(System.TimeSpan.FromSeconds(1)))
            .Do(_ => { SoundController.Instance.Play("click", false); })
            .Delay(System.TimeSpan.FromSeconds(SoundController.Instance.clip[0].length))
            .Subscribe(_ => { Application.OpenURL("market://search?q=pub:SelteMex"); }).AddTo(this);

        policyButton.onClick.AddListener(() =>
        {
            SoundController.Instance.Play("click", false);
            Application.OpenURL("https://policy.example/privacy");
        });

        LicenseButton.onClick.AddListener(() =>
        {
            SoundController.Instance.Play("click", false);
            popupInitText.Instance.OpenLicensePopUp();
        });
        
        if (Application.systemLanguage.ToString() == "Russian")
        {
            LicenseButton.GetComponent<Text>().text = "Лицензия";
            PoliceText.text = "Политика конфиденциальности";
        }
    }

    private void Update()
    {
        // On Android the back key is reported as Escape, so back also quits from this screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
