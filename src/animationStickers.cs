using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class animationStickers : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    public void InitializeAnimation(List<Sprite> sprites)
    {
        StartCoroutine(AnimateSprites(sprites));
    }

    /// <summary>
    /// Loops until the component is disabled or destroyed, picking a random sprite every 0.7
    /// seconds; repeats are possible.
    /// </summary>
    IEnumerator AnimateSprites(List<Sprite> sprites)
    {
        for (;;)
        {
            yield return new WaitForSeconds(0.7f);
            GetComponent<Image>().sprite = MyUtils.RandomElement(sprites);
        }
    }


    // Update is called once per frame
    void Update()
    {
    }
}
