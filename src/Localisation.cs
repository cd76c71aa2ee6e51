/*
 * Looks up UI texts by key for the current language, with the texts held in parallel arrays. keys
 * fixes each text's position, and every language's row must list its texts in that same order.
 * GetString finds the key's position, then indexes the current language's row with it.
 * CurrentLanguage is a shared static that every later lookup reads.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The game's texts in each language. CurrentLanguage stays English until SplashLoad sets it.
/// </summary>
public static class Localisation
{
    /// <summary>
    /// It only changes when assigned; it starts as English.
    /// </summary>
    public static Languages CurrentLanguage = Languages.English;

    /// <summary>
    /// A key's index here is its column in every row, so inserting a key means inserting its text
    /// at the same place in all ten rows. The key names need not match the English text: "Vibro"
    /// gives "Vibration".
    /// </summary>
    static readonly string[] keys =
    {
        "Sound", "On", "Off", "Vibro", "ClassicLevels", "Bonus1", "Bonus2", "Menu", "Resume", "PlayAgain",
        "SelectLevel", "CloseGame", "SelectAnotherWorld", "ExitToMenu", "Yes", "No", "Passed", "Score", "SelectCartridge"
    };

    // One row a language, in the order of keys.
    static readonly Dictionary<Languages, string[]> texts = new Dictionary<Languages, string[]>
    {
        [Languages.English] = new[] { "Sound", "On", "Off", "Vibration", "Classic levels", "Bonus levels 1", "Bonus levels 2", "Menu", "Resume", "Play again",
            "Select level", "Close game", "Select another world", "Exit to menu?", "Yes", "No", "Passed", "Score", "Select a cartridge" },
        [Languages.Russian] = new[] { "Звук", "Вкл", "Выкл", "Вибрация", "Классические уровни", "Бонусные уровни 1", "Бонусные уровни 2", "Меню", "Продолжить", "Играть заново",
            "Выбрать уровень", "Закрыть игру", "Выбрать другой мир", "Выйти в меню?", "Да", "Нет", "Пройдено", "Счёт", "Выберите картридж" },
        [Languages.Ukrainian] = new[] { "Звук", "Увімк", "Вимк", "Вібрація", "Класичні рівні", "Бонусні рівні 1", "Бонусні рівні 2", "Меню", "Продовжити", "Грати знову",
            "Вибрати рівень", "Закрити гру", "Вибрати інший світ", "Вийти в меню?", "Так", "Ні", "Пройдено", "Рахунок", "Виберіть картридж" },
        [Languages.Italian] = new[] { "Suono", "Attivo", "Disattivo", "Vibrazione", "Livelli classici", "Livelli bonus 1", "Livelli bonus 2", "Menu", "Riprendi", "Gioca di nuovo",
            "Scegli livello", "Chiudi gioco", "Scegli un altro mondo", "Tornare al menu?", "Sì", "No", "Superati", "Punteggio", "Scegli una cartuccia" },
        [Languages.Portuguese] = new[] { "Som", "Ligado", "Desligado", "Vibração", "Níveis clássicos", "Níveis bônus 1", "Níveis bônus 2", "Menu", "Continuar", "Jogar de novo",
            "Escolher nível", "Fechar jogo", "Escolher outro mundo", "Sair para o menu?", "Sim", "Não", "Concluídos", "Pontuação", "Escolha um cartucho" },
        [Languages.Czech] = new[] { "Zvuk", "Zapnuto", "Vypnuto", "Vibrace", "Klasické úrovně", "Bonusové úrovně 1", "Bonusové úrovně 2", "Menu", "Pokračovat", "Hrát znovu",
            "Vybrat úroveň", "Zavřít hru", "Vybrat jiný svět", "Odejít do menu?", "Ano", "Ne", "Dokončeno", "Skóre", "Vyberte kazetu" },
        [Languages.German] = new[] { "Ton", "An", "Aus", "Vibration", "Klassische Level", "Bonuslevel 1", "Bonuslevel 2", "Menü", "Weiter", "Nochmal spielen",
            "Level wählen", "Spiel beenden", "Andere Welt wählen", "Zurück zum Menü?", "Ja", "Nein", "Geschafft", "Punkte", "Wähle eine Kassette" },
        [Languages.Spanish] = new[] { "Sonido", "Activado", "Desactivado", "Vibración", "Niveles clásicos", "Niveles extra 1", "Niveles extra 2", "Menú", "Continuar", "Jugar de nuevo",
            "Elegir nivel", "Cerrar juego", "Elegir otro mundo", "¿Salir al menú?", "Sí", "No", "Superados", "Puntuación", "Elige un cartucho" },
        [Languages.French] = new[] { "Son", "Activé", "Désactivé", "Vibration", "Niveaux classiques", "Niveaux bonus 1", "Niveaux bonus 2", "Menu", "Reprendre", "Rejouer",
            "Choisir le niveau", "Fermer le jeu", "Choisir un autre monde", "Retour au menu ?", "Oui", "Non", "Terminés", "Score", "Choisissez une cartouche" },
        [Languages.Chinese] = new[] { "声音", "开", "关", "振动", "经典关卡", "奖励关卡 1", "奖励关卡 2", "菜单", "继续", "再玩一次",
            "选择关卡", "关闭游戏", "选择其他世界", "返回菜单？", "是", "否", "已通过", "分数", "选择卡带" },
    };

    /// <summary>
    /// The key's text in the current language.
    /// </summary>
    public static string GetString(string key)
    {
        // "Yes" is at index 14, so with Russian current it returns "Да". A key not in keys gives
        // index -1, and indexing with it throws IndexOutOfRangeException. Every member of
        // Languages has a row here, so the dictionary lookup itself finds a row for any enum
        // value.
        return texts[CurrentLanguage][Array.IndexOf(keys, key)];
    }
}
