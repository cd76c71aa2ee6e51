/// <summary>
/// The ten languages the game's texts come in. SplashLoad picks one from the system language.
/// </summary>
public enum Languages
{
    English,
    Russian,
    Ukrainian,
    Italian,
    Portuguese,
    Czech,
    German,
    Spanish,
    French,
    Chinese
}
