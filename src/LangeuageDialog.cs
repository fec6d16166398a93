/*
 * Lets the player switch language, each button passing a LanguageType to ChangeLanguage.
 */
using UnityEngine;

public class LangeuageDialog : MonoBehaviour {

	public LanguageType languageType;

	public void BackBtn()
	{
		gameObject.SetActive (false);
	}

	// 切换语言
	public void ChangeLanguage(LanguageType language) {
		// ToString gives the enum member name, so each name must match a language set up in I2
		// Localization.
		I2.Loc.LocalizationManager.CurrentLanguage=language.ToString();
	}

	// 设置中文语言
	public void ChangeChinese() {
		ChangeLanguage (LanguageType.Chinese);        
	}


	// 设置英文语言
	public void ChangeEnglish() {
		ChangeLanguage (LanguageType.English);        
	}

	// 设置印尼语言
	public void ChangIndonesia()
	{
		Debug.Log(1);
		ChangeLanguage(LanguageType.Indonesian);
	}

}
