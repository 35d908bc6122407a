/*
 * Shows the localized value of localizedKey in the required Text. Start caches the Text,
 * subscribes to language changes and fills the text once, and OnDestroy unsubscribes when a
 * manager exists.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
    [RequireComponent(typeof(Text))]
	public class LocalizedText : MonoBehaviour
	{
        private Text textObject;

		public string localizedKey = "INSERT_KEY_HERE";

		private void Start()
        {
            textObject = GetComponent<Text>();
            LanguageManager languageManager = LanguageManager.Instance;
			languageManager.OnChangeLanguage += OnChangeLanguage;

			// Called directly so the text is filled at start, not only after a later language
			// change.
			OnChangeLanguage(languageManager);
		}

		private void OnDestroy()
		{
			if(LanguageManager.HasInstance)
			{
				LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
			}
		}

		private void OnChangeLanguage(LanguageManager languageManager)
		{
			textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
		}
	}
}
