/// <summary>
/// Level 4's manager: GameController's count of destroyed enemies and game over.
/// </summary>
public class Level4Manager : GameController
{
}
