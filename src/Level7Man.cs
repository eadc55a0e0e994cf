/// <summary>
/// Level 7's manager: GameController's count of destroyed enemies and game over.
/// </summary>
public class Level7Man : GameController
{
}
