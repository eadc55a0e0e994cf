/// <summary>
/// Level 2's manager. MediumEnemyArmor reports medium kills here as MedEnIsKilled.
/// </summary>
public class Level2Manager : GameController
{
    public void MedEnIsKilled(int oneDown)
    {
        MedEnIsDestroyed(oneDown);
    }
}
