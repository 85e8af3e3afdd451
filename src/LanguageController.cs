/*
 * Looks up short UI strings in a fixed table, where each entry has a Russian text at index 0 and
 * an English text at index 1. GetString picks Russian only when the system language is Russian,
 * and returns the key itself when no entry matches.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
public class LanguageController {
	public class Trans
	{
		public string code;
		public string[] val;
		public Trans(string code, string[] val) {
			this.code = code;
			this.val = val;
		}
	}
	public static Trans[] translations = new Trans[] {
		new Trans("ios_alert_title_oops", new string[] { "Ой..", "Oops.." }),
		new Trans("ios_alert_title", new string[] { "Ошибка", "Error" }),
		new Trans("unity_failed", new string[] { "Не удалось загрузить видео. Проверьте соединение с интернетом", "Failed to load the video. Check internet connection" }),
		new Trans("share", new string[] { " ", " " }),
		new Trans("app_name", new string[] { " ", " " }),
		new Trans("video", new string[] { "Открыть новый элемент за просмотр рекламы?", "Open new element for viewing ads?" }),
		new Trans("yes", new string[] { "Да", "Yes" }),
	};
	/// <summary>
	/// Searches the table in order; the first matching code wins.
	/// </summary>
	public static string GetString(string s) {
		for (int i = 0; i < translations.Length; i++) {
			if (translations[i].code == s) {
				if (Application.systemLanguage == SystemLanguage.Russian) {
					return translations[i].val[0];
				} else {
					return translations[i].val[1];
				}
			}
		}
		return s;
	}
}
