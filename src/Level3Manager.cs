/// <summary>
/// Level 3's manager: GameController's count of destroyed enemies and game over.
/// </summary>
public class Level3Manager : GameController
{
}
