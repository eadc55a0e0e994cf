/// <summary>
/// Level 6's manager: GameController's count of destroyed enemies and game over.
/// </summary>
public class Level6Manager : GameController
{
}
