/*
 * Runs a two-tab popup where a fruit button and a glass button each show their own panel. A tab is
 * either opened (the other closes) or, if it was already open, closed, with button sprites and
 * status kept in step. Until the glass tab has been opened once, a highlight image pulses over it;
 * a PlayerPrefs key records that first opening, so the pulse is not shown again on later runs.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class checker_popup : MonoBehaviour
{
    public GameObject fruit_noda;
    public GameObject glass_noda;
    /// <summary>
    /// Tracks which panel is open; Openner compares against it to decide whether to switch or
    /// close.
    /// </summary>
    public popup_stat status = popup_stat.all_close;
    public Sprite f_idle;
    public Sprite f_open;
    public Sprite g_idle;
    public Sprite g_open;
    public Image startColorImage;
    public Button f_button;
    public Button g_butoon;
    // Start is called before the first frame update
    void Start()
    {
        
        // The key is absent only before the glass button has first been clicked while the
        // highlight was showing.
        if (!PlayerPrefs.HasKey("start_update_glasses_iner"))
        {
            startColorImage.gameObject.SetActive(true);
            colorLerp();
        }
        
        
        f_button.onClick.AddListener(() => Openner(open_elemet.fruit));
        g_butoon.onClick.AddListener(() =>
        {
            // Only the first glass click with the highlight visible stores the key and stops the
            // pulse; later clicks just switch tabs.
            if (startColorImage.gameObject.activeSelf)
            {
                PlayerPrefs.SetString("start_update_glasses_iner", "checked");
                startColorImage.DOKill();
                startColorImage.gameObject.SetActive(false);
            }
            
            Openner(open_elemet.glass);
        });
    }

    void colorLerp()
    {
        // Fades to 60% alpha in 0.4 s, back to clear in 0.4 s, then calls itself again, giving an
        // endless 0.8 s pulse until DOKill stops it.
        startColorImage.DOColor(new Color(1f,1f,1f,0.6f), 0.4f).OnComplete(() =>
        {
            startColorImage.DOColor(new Color(1f,1f,1f,0f), 0.4f).OnComplete(colorLerp);

        });
    }
    void Openner(open_elemet element)
    {
        SoundController.Instance.Play("click", false);
        // Clicking the tab that is already open falls through to the final branch, so it closes
        // both panels; for example fruit then fruit again ends at all_close.
        if (element == open_elemet.fruit && status != popup_stat.fruit_openned)
        {
            glass_noda.SetActive(false);
            fruit_noda.SetActive(true);
            f_button.GetComponent<Image>().sprite = f_open;
            g_butoon.GetComponent<Image>().sprite = g_idle;
            status = popup_stat.fruit_openned;
        }
        else if (element == open_elemet.glass && status != popup_stat.glass_openned)
        {
            fruit_noda.SetActive(false);
            glass_noda.SetActive(true);
            f_button.GetComponent<Image>().sprite = f_idle;
            g_butoon.GetComponent<Image>().sprite = g_open;
            status = popup_stat.glass_openned;
        }
        else
        {
            fruit_noda.SetActive(false);
            glass_noda.SetActive(false);
            f_button.GetComponent<Image>().sprite = f_idle;
            g_butoon.GetComponent<Image>().sprite = g_idle;
            status = popup_stat.all_close;
        }
    }
}
