/*
 * Runs at startup: maps the device's system language to a Localisation.CurrentLanguage value,
 * shows a Russian or English splash object, and after a three-second coroutine loads the scene at
 * build index 1. Belarusian is mapped to Russian, and any language not listed falls back to
 * English. The splash choice is coarser than the language mapping: only Russian, Ukrainian and
 * Belarusian get the Russian splash, so Italian or Chinese users see the English one.
 */
using UnityEngine;
using System.Collections;

public class SplashLoad : MonoBehaviour {

    /// <summary>
    /// Only one of these is switched on and neither is switched off, so the other keeps its state
    /// from the scene.
    /// </summary>
    public GameObject EngSplash;
    public GameObject RuSplash;

	void Start () {
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            Localisation.CurrentLanguage = Languages.Russian;
        }
        else if (Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            Localisation.CurrentLanguage = Languages.Ukrainian;
        }
        else if (Application.systemLanguage == SystemLanguage.Belarusian)
        {
            Localisation.CurrentLanguage = Languages.Russian;
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
            Localisation.CurrentLanguage = Languages.Italian;
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            Localisation.CurrentLanguage = Languages.Portuguese;
        }
        else if (Application.systemLanguage == SystemLanguage.Czech)
        {
            Localisation.CurrentLanguage = Languages.Czech;
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            Localisation.CurrentLanguage = Languages.German;
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            Localisation.CurrentLanguage = Languages.Spanish;
        }
        else if (Application.systemLanguage == SystemLanguage.French)
        {
            Localisation.CurrentLanguage = Languages.French;
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            Localisation.CurrentLanguage = Languages.Chinese;
        }
        else 
        {
            Localisation.CurrentLanguage = Languages.English;
        }

        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            RuSplash.SetActive(true);
        }else 
        {
            EngSplash.SetActive(true);
        }

        // Start returns at once, and the wait and scene load run as a coroutine.
        StartCoroutine(Delay());
	}

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel(1);
    }
}
