/// <summary>
/// Level 9's manager: GameController's count of destroyed enemies and game over.
/// </summary>
public class Level9Man : GameController
{
}
