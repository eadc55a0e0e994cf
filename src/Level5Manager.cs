/// <summary>
/// Level 5's manager: GameController's count of destroyed enemies and game over.
/// </summary>
public class Level5Manager : GameController
{
}
