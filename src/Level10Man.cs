/// <summary>
/// Level 10's manager: GameController's count of destroyed enemies and game over.
/// </summary>
public class Level10Man : GameController
{
}
