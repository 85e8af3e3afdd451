/*
 * Swaps a Text to its Russian string on Russian systems and keeps the inspector text otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class LocalizeText : MonoBehaviour {

	public string text_ru;
	void Awake () {
		if (Application.systemLanguage.ToString() == "Russian") {
			GetComponent<Text>().text = text_ru;
		}
	}
}
