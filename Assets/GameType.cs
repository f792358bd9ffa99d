/// <summary>
/// Game mode: Survival (0) or Creative (1).
/// </summary>
public enum GameType
{
    Survival = 0,
    Creative = 1
}
