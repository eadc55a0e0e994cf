/// <summary>
/// Level 8's manager: GameController's count of destroyed enemies and game over.
/// </summary>
public class Level8Man : GameController
{
}
